namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    using NORDABEX.UMS.SDK.Common.Utils.Extensions;
    using ErrorProvider;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using TextBox;

    public class DataGridDecimalColumn : DataGridTextBoxColumn, IValidator
    {
        private HorizontalAlignment halTextAlign;
        private StringFormat stfFormat;
        private int intMaxLength;
        private DecimalTextBox txtDecimal;
        private bool blnIsEditing;
        private int intRowNum;
        private CurrencyManager cmgrSource;
        private NordabexErrorProvider epr;
        private Icon eprIcon;

        private System.Collections.Hashtable htbErrorRecs;
        private DataColumn dcColumnToCompare;
        private DataColumn dcPrecisionColumn;
        private DataColumn dcScaleColumn;
        private bool blnIsValid;
        private bool blnCompareAbsoluteValue;
        private string strPrecisionMappingName;
        private string strScaleMappingName;

        public Func<int, object, decimal> CallBack;

        public event DataGridCellLeave Leave;

        /// <summary>
        /// A copy of the culture, so setting Scale changes only this column's rounding digits.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();

        public DataGridDecimalColumn()
        {

            this.Alignment = HorizontalAlignment.Center;

            halTextAlign = HorizontalAlignment.Right;
            stfFormat = new StringFormat();
            stfFormat.Alignment = StringAlignment.Far;

            // The base text box's limit is the starting value, applied to the editor each time
            // editing starts.
            intMaxLength = TextBox.MaxLength;

            txtDecimal = new DecimalTextBox();

            txtDecimal.Leave += new EventHandler(txtDecimal_Leave);
            txtDecimal.FontChanged += new EventHandler(TxtDecimal_FontChanged);
            TextBox.Leave += new EventHandler(TextBox_Leave);
            blnIsEditing = false;
            blnIsValid = true;
            blnCompareAbsoluteValue = false;
            cmgrSource = null;
            intRowNum = -1;

            htbErrorRecs = new System.Collections.Hashtable();
            ReadOnly = false;

            txtDecimal.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (epr != null)
                {
                    epr.Dispose();
                    epr = null;
                }

                txtDecimal.FontChanged -= TxtDecimal_FontChanged;
                txtDecimal.Dispose();
                cmgrSource = null;
                Leave = null;
                htbErrorRecs = null;
                if (stfFormat != null)
                    stfFormat.Dispose();
                if (eprIcon != null)
                {
                    eprIcon.Dispose();
                    eprIcon = null;
                }
                TextBox.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            try
            {
                // The value is parsed in the current culture and rounded to the column's decimal
                // digits, which follow Scale; text that cannot be parsed leaves the row
                // unchanged without raising an error.
                value = decimal.Round(decimal.Parse(value.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture), cultureInfo.NumberFormat.NumberDecimalDigits);
            }
            catch
            {
                return;
            }
           
            base.SetColumnValueAtRow(source, rowNum, value);
        }

        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            try
            {
                System.Globalization.CultureInfo ci = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();

                object value = base.GetColumnValueAtRow(source, rowNum);
                try
                {
                    var rowData = (DataRowView)source.Current;

                    if (rowData != null && value is decimal && !string.IsNullOrEmpty(ScaleMappingName) && rowData.Row.Table.Columns.Contains(ScaleMappingName))
                    {
                        // Per-row scale wins over the column's Scale; the value is rounded and
                        // formatted with that many decimals, for example 3.14159 with scale 2
                        // shows as "3.14".
                        var decimalDigits = Convert.ToInt32(((DataView)source.List)[rowNum][ScaleMappingName]);
                        ci.NumberFormat.NumberDecimalDigits = decimalDigits;
                        value = decimal.Round((decimal)value, decimalDigits);
                    }

                    else if (txtDecimal.Scale > 0)
                    {
                        ci.NumberFormat.NumberDecimalDigits = txtDecimal.Scale;
                    }

                    decimal result;
                    if(value != null)
                        decimal.TryParse(value.ToString(), out result);
                    else
                        result = 0;

                    // The "n" format adds group separators, so the cell shows text like "1,234.50"
                    // rather than a decimal; callers of this method get a string.
                    value = result.ToString("n", ci);
                }
                catch
                {
                    
                }

                return value;
            }
            catch
            {
                return null;
            }
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            Brush backBrush2 = backBrush;
            bool disposeBackBrush = false;
            if (base.DataGridTableStyle is TableStyle.NordabexDataGridTableStyle)
            {
                var tableStyle = (TableStyle.NordabexDataGridTableStyle)base.DataGridTableStyle;
                if (tableStyle.HasHighlighters)
                {
                    Color highLightColor = tableStyle.GetHighLightColor(source.List[rowNum], MappingName);
                    if (highLightColor != Color.Empty)
                    {
                        backBrush2 = new SolidBrush(highLightColor);
                        disposeBackBrush = true;
                    }
                }
            }

            g.FillRectangle(backBrush2, bounds);
            if (disposeBackBrush)
                backBrush2.Dispose();

            string value = GetColumnValueAtRow(source, rowNum).ToString();
            RectangleF rectF = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            rectF.Inflate(0, -1);
            g.DrawString(value, TextBox.Font, foreBrush, rectF, stfFormat);

            object key = GetKey(source, rowNum);
            // The error icon is drawn only for editable columns, because eprIcon exists only while
            // ReadOnly is false; rows are matched by the same key GetKey builds during
            // ValidateData.
            if (!ReadOnly && htbErrorRecs[key] != null && htbErrorRecs[key].ToString().Trim().Length > 0)
            {
                g.DrawIcon(eprIcon, bounds.X + 1, bounds.Y + 1);
            }
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            if (DataGridTableStyle == null || DataGridTableStyle.DataGrid == null || DataGridTableStyle.DataGrid.IsDisposed || TextBox == null || TextBox.IsDisposed)
            {
                return;
            }

            // Read-only cells never show the decimal editor.
            if (readOnly || DataGridTableStyle.DataGrid.ReadOnly)
            {
                TextBox.TextAlign = halTextAlign;
                return;
            }

            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            cmgrSource = source;
            intRowNum = rowNum;
            // The handler is removed before Text is copied so that copying does not mark the cell
            // as being edited.
            txtDecimal.TextChanged -= new EventHandler(txtDecimal_TextChanged);

            txtDecimal.TextAlign = halTextAlign;
            txtDecimal.BorderStyle = TextBox.BorderStyle;
            txtDecimal.Size = TextBox.Size;
            txtDecimal.Location = TextBox.Location;
            txtDecimal.Text = TextBox.Text;
            txtDecimal.MaxLength = intMaxLength;
            txtDecimal.ReadOnly = ReadOnly;

            if (!string.IsNullOrEmpty(ScaleMappingName) && ((DataRowView) source.Current).Row.Table.Columns.Contains(ScaleMappingName) && !(((DataRowView) source.Current)[ScaleMappingName] is DBNull))
            {
                byte scale = System.Convert.ToByte(((DataRowView) source.Current)[ScaleMappingName]);
                txtDecimal.Scale = scale;
            }

            if (!string.IsNullOrEmpty(PrecisionMappingName) && ((DataRowView)source.Current).Row.Table.Columns.Contains(PrecisionMappingName))
            {
                byte precision = System.Convert.ToByte(((DataRowView) source.Current)[PrecisionMappingName]);
                // Precision read from the row is counted as integer digits and the scale is added
                // to it, so the total digit limit covers both parts; for example a stored
                // precision of 5 with scale 2 gives 7.
                txtDecimal.Precision = (byte) (precision + txtDecimal.Scale);
            }

            // The base text box stays hidden and txtDecimal takes its size and place on top.
            TextBox.Visible = false;
            DataGridTableStyle.DataGrid.Scroll += new EventHandler(DataGrid_Scroll);

            txtDecimal.BringToFront();
            // Re-attached only after setup, so only typing by the user, while the editor has
            // focus, starts an edit.
            txtDecimal.TextChanged += new EventHandler(txtDecimal_TextChanged);
            if (!ReadOnly)
                SetError(GetKey(source, rowNum));
            txtDecimal.Show();
            txtDecimal.Focus();
            txtDecimal.SelectAll();
        }

        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            // A commit for another row only ends the edit and hides the editor; nothing is
            // written.
            if (intRowNum != rowNum)
            {
                blnIsEditing = false;
                txtDecimal.TextChanged -= new EventHandler(txtDecimal_TextChanged);
                txtDecimal.Hide();
                return true;
            }

            if (blnIsEditing && (!txtDecimal.ReadOnly) && (!ReadOnly))
            {
                if (txtDecimal.compareValidation && dcColumnToCompare != null)
                {


                    // The comparison value is taken from the current row, not from rowNum.
                    var str = ((DataRowView)dataSource.Current).Row[dcColumnToCompare.ColumnName].ToString();
                    if (str != null && blnCompareAbsoluteValue)
                        try
                        {
                            // With CompareAbsoluteValue the compare value's sign is dropped, for
                            // example -12.5 becomes 12.5; text that will not parse is compared as
                            // it stands.
                            str = System.Math.Abs(decimal.Parse(str)).ToString();
                        }
                        catch { }
                    txtDecimal.ValueToCompare = str;
                }

                if (txtDecimal.Parent == null)
                {
                    // The validator needs a parent control, so it is attached to the grid when
                    // missing.
                    txtDecimal.Parent = DataGridTableStyle.DataGrid;
                }

                txtDecimal.ValidateData();
                if (txtDecimal.IsValid)
                {
                    // A valid entry clears the row's error, but an invalid one does not add an
                    // error here; errors are only added by ValidateData.
                    htbErrorRecs.Remove(GetKey(dataSource, rowNum));
                }

                decimal value;
                // Entry is parsed with CurrentCulture, as storing and display use; empty or
                // unparsable text is stored as 0.
                if (!decimal.TryParse(txtDecimal.Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out value))
                    value = 0;

                // Rounding uses the column's own culture copy, whose decimal digits follow Scale;
                // SetColumnValueAtRow then rounds again to the same digits.
                value = decimal.Round(value, cultureInfo.NumberFormat.NumberDecimalDigits);

                SetColumnValueAtRow(dataSource, rowNum, value);

                if (Leave != null)
                {
                    var args = new DataGridCellLeaveArgs(intRowNum, DataGridTableStyle.GridColumnStyles.IndexOf(this), GetColumnValueAtRow(cmgrSource, intRowNum));

                    Leave(this, args);
                }
            }

            if (blnIsEditing) 
            { 
                blnIsEditing = false; 
            }

            return true;
        }

        protected override void ConcedeFocus()
        {
            txtDecimal.Hide();
        }

        protected override void SetDataGridInColumn(System.Windows.Forms.DataGrid value)
        {
            // The editor is moved to the new grid's controls so it shows over the right grid.
            if (txtDecimal.Parent != null && txtDecimal.Parent != value)
                txtDecimal.Parent.Controls.Remove(txtDecimal);
            if (value != null)
                value.Controls.Add(txtDecimal);
        }

        /// <summary>
        /// Controla la alineación del texto en el textbox y en la celda.
        /// </summary>
        public HorizontalAlignment DataAlignment
        {
            get { return halTextAlign; }
            set
            {
                halTextAlign = value;

                switch (halTextAlign)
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
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Controla la alineación del texto en el headers de la columna.
        /// </summary>
        public HorizontalAlignment HeaderAlignment
        {
            get { return this.Alignment; }
            set { this.Alignment = value; }
        }

        /// <summary>
        /// Determina y retorna en número máximo de caracteres admitidos por el control.
        /// </summary>
        public int MaxLength
        {
            get { return intMaxLength; }
            set { intMaxLength = value; }
        }

        /// <summary>
        /// Determina y retorna el valor máximo que puede ingresar el usuario.
        /// </summary>
        public decimal MaximumValue
        {
            get { return txtDecimal.MaximumValue; }
            set { txtDecimal.MaximumValue = value; }
        }

        /// <summary>
        /// Determina y retorna el valor mínimo que puede ingresar el usuario.
        /// </summary>
        public decimal MinimumValue
        {
            get { return txtDecimal.MinimumValue; }
            set { txtDecimal.MinimumValue = value; }
        }

        /// <summary>
        /// Determina y retorna un valor booleano que indica si se aplicará o no la validación por comparación.
        /// </summary>
        public bool CompareValidation
        {
            get { return txtDecimal.compareValidation; }
            set { txtDecimal.compareValidation = value; }
        }

        /// <summary>
        /// Determina y retorna el operador que se utilizara para realizar la validacion entre el valor del componente y el valor a comparar.
        /// </summary>
        public ValidationCompareOperator Operator
        {
            get { return txtDecimal.Operator; }
            set { txtDecimal.Operator = value; }
        }

        /// <summary>
        /// Determina y retorna el valor con el cual se va a comparar el valor del control.
        /// </summary>
        public string ValueToCompare
        {
            get { return txtDecimal.ValueToCompare; }
            set { txtDecimal.ValueToCompare = value; }
        }

        /// <summary>
        /// Indica el datacolumn con el cual se va a comparar el datacolumn actual.
        /// </summary>
        public DataColumn ColumnToCompare
        {
            get { return dcColumnToCompare; }
            set
            {
                // Only decimal, double or float columns can be compared; null clears the
                // comparison.
                if (value != null && value.DataType != typeof(decimal) && value.DataType != typeof(double) && value.DataType != typeof(float))
                    throw new DataException("Invalid DataType to Compare.");
                else
                    dcColumnToCompare = value;
            }
        }

        /// <summary>
        /// Determina y retorna el número máximo de dígitos permitido, tanto para la parte entera como para la decimal.
        /// </summary>
        public byte Precision
        {
            get { return txtDecimal.Precision; }
            set { txtDecimal.Precision = value; }
        }

        /// <summary>
        /// Determina y retorna el número máximo de decimales.
        /// </summary>
        public byte Scale
        {
            get
            {
                return txtDecimal.Scale;
            }
            set
            {
                txtDecimal.Scale = value;
                // Scale also sets the decimal digits Commit uses for rounding.
                cultureInfo.NumberFormat.NumberDecimalDigits = value;
            }

        }

        public bool AllowNegative
        {
            get
            {
                return txtDecimal.AllowNegative;
            }
            set
            {
                txtDecimal.AllowNegative = value;
            }
        }

        /// <summary>
        /// Determina y retorna un valor booleano que indica si es obligatorio el ingreso de un valor.
        /// </summary>
        public bool IsMandatory
        {
            get { return txtDecimal.IsMandatory; }
            set { txtDecimal.IsMandatory = value; }
        }

        /// <summary>
        /// Retorna un valor booleano que indica si todos los controles del DataGrid pasaron la validación.
        /// </summary>
        public bool IsValid { get { return blnIsValid; } }

        /// <summary>
        /// Determina y retorna un valor booleano que indica si la comparación se hará con el valor absoluto del la columna.
        /// </summary>
        public bool CompareAbsoluteValue
        {
            get { return blnCompareAbsoluteValue; }
            set { blnCompareAbsoluteValue = value; }
        }

        /// <summary>
        /// Indica el datacolumn con el número máximo de dígitos permitido.
        /// </summary>
        public DataColumn PrecisionColumn
        {
            get { return dcPrecisionColumn; }
            set { dcPrecisionColumn = value; }
        }

        /// <summary>
        /// Indica el datacolumn con el número máximo de decimales.
        /// </summary>
        public DataColumn ScaleColumn
        {
            get { return dcScaleColumn; }
            set { dcScaleColumn = value; }
        }


        /// <summary>
        /// Determina y retorna un valor booleano que indica si es el control es de solo lectura.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }

            set
            {
                base.ReadOnly = value;
                // Making the column editable creates the error provider and icon; making it
                // read-only disposes them, so error marks only exist on editable columns.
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
                    if (eprIcon != null)
                    {
                        eprIcon.Dispose();
                        eprIcon = null;
                    }
                }
            }
        }

        /// <summary>
        /// Determina y retorna el nombre de la columna de la que tomara el valor para el precision
        /// </summary>
        public string PrecisionMappingName
        {
            get
            {
                // A set ScaleColumn or PrecisionColumn takes priority over the name given by its
                // setter.
                if (dcPrecisionColumn != null)
                    return dcPrecisionColumn.ColumnName;
                return strPrecisionMappingName;
            }
            set
            {
                strPrecisionMappingName = value;
            }
        }

        /// <summary>
        /// Determina y retorna el nombre de la columna de la que tomara el valor para el scale
        /// </summary>
        public string ScaleMappingName
        {
            get
            {
                if (dcScaleColumn != null)
                    return dcScaleColumn.ColumnName;
                return strScaleMappingName;
            }
            set
            {
                strScaleMappingName = value;
            }
        }

        /// <summary>
        /// Determina si el valor es computado externamente
        /// </summary>
        public bool ComputedExternally { get; set; }


        
        /// <summary>
        /// Evento que se ejecuta cuando se ha validado el valor de la celda en el control.
        /// </summary>
        private void txtDecimal_Validated(object sender, EventArgs e)
        {
            if (Leave != null)
            {
                DataGridCellLeaveArgs args = new DataGridCellLeaveArgs(intRowNum, DataGridTableStyle.GridColumnStyles.IndexOf(this), GetColumnValueAtRow(cmgrSource, intRowNum));
                Leave(this, args);
            }
            txtDecimal.Validated -= new EventHandler(txtDecimal_Validated);
        }

        /// <summary>
        /// Evento que se ejecuta cuando cambia el texto del TextBox.
        /// </summary>
        private void txtDecimal_TextChanged(object sender, EventArgs e)
        {
            if (!ReadOnly && txtDecimal.Focused)
            {
                blnIsEditing = true;
                ColumnStartedEditing(sender as Control);
            }
        }

        /// <summary>
        /// Evento que se ejecuta cuando se abandona el TextBox.
        /// </summary>
        private void txtDecimal_Leave(object sender, EventArgs e)
        {
            if (blnIsEditing && (!txtDecimal.ReadOnly) && (!ReadOnly))
            {
                if (txtDecimal.Parent == null)
                    txtDecimal.Parent = DataGridTableStyle.DataGrid;

                if (txtDecimal.compareValidation && dcColumnToCompare != null)
                {
                    // This reads by intRowNum in the view, unlike Commit, which reads the current
                    // row.
                    string value = ((DataView)cmgrSource.List)[intRowNum][dcColumnToCompare.ColumnName].ToString();
                    if (value != null && blnCompareAbsoluteValue)
                        try
                        {
                            value = System.Math.Abs(decimal.Parse(value)).ToString();
                        }
                        catch { }
                    txtDecimal.ValueToCompare = value;
                }

                txtDecimal.ValidateData();
                if (txtDecimal.IsValid)
                {
                    htbErrorRecs.Remove(GetKey(cmgrSource, intRowNum));
                }

                decimal enteredValue;
                if (!decimal.TryParse(txtDecimal.Text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out enteredValue))
                    enteredValue = 0;

                ((DataRowView)cmgrSource.List[intRowNum])[MappingName] = enteredValue;
                if (Leave != null)
                {
                    DataGridCellLeaveArgs args = new DataGridCellLeaveArgs(intRowNum, DataGridTableStyle.GridColumnStyles.IndexOf(this), GetColumnValueAtRow(cmgrSource, intRowNum));
                    Leave(this, args);
                }

                Invalidate();
            }

            if (blnIsEditing) { blnIsEditing = false; }

            txtDecimal.Hide();
            txtDecimal.TextChanged -= new EventHandler(txtDecimal_TextChanged);
            // Detaches the scroll handler added in Edit, so each edit adds and removes one
            // subscription.
            DataGridTableStyle.DataGrid.Scroll -= new EventHandler(DataGrid_Scroll);
        }

        /// <summary>
        /// Evento que se ejecuta cuando se hace scroll en el control.
        /// </summary>
        private void DataGrid_Scroll(object sender, EventArgs e)
        {
            // The editor is hidden on scroll because it does not move with the cells.
            if (txtDecimal.Visible) { txtDecimal.Hide(); }
        }

        /// <summary>
        /// Establece el mensaje de error de acuerdo a la llave del dato.
        /// </summary>
        private void SetError(object key)
        {
            if (epr == null)
                return;

            if (epr.ContainerControl == null)
            {
                // The error provider gets its container the first time it is used, from the form
                // holding the grid.
                epr.ContainerControl = (ContainerControl)DataGridTableStyle.DataGrid.FindFormEx();
            }

            if (htbErrorRecs[key] != null)
            {
                epr.SetError(txtDecimal, htbErrorRecs[key].ToString());
                // A negative padding of the editor's width plus one moves the icon to the editor's
                // left edge.
                epr.SetIconPadding(txtDecimal, (-1 * txtDecimal.Width) - 1);
            }
            else
                epr.SetError(txtDecimal, "");
        }

        /// <summary>
        /// Recupera la llave del elemento en el datasource del datagrid.
        /// </summary>
        private object GetKey(CurrencyManager cmgr, int rowNum)
        {
            object key = rowNum.ToString();
            if (cmgr != null && cmgr.List is DataView)
            {
                DataView dv = (DataView)cmgr.List;
                string col = null;
                if ((dv.Table.PrimaryKey.Length) > 0)
                    col = dv.Table.PrimaryKey[0].ColumnName;
                // The key is the first primary-key column's text when the table has one, otherwise
                // the row index as text; with no key, sorting or filtering the view makes stored
                // errors point at other rows.
                key = col == null ? rowNum.ToString() : dv[rowNum][col].ToString();
            }
            return key;
        }

        /// <summary>
        /// Realiza la validación de los datos incluidos en los DataSource.
        /// </summary>
        public void ValidateData()
        {
            blnIsValid = true;

            // A hidden copy of the editor checks every row so the visible editor keeps its state;
            // it takes the limits from txtDecimal and is disposed when done.
            DecimalTextBox decimalTextBox = new DecimalTextBox();

            // Para validar la columna debemos asignar un parent
            if (txtDecimal.Parent == null)
            {
                txtDecimal.Parent = DataGridTableStyle.DataGrid; 
            }

            txtDecimal.Hide();

            decimalTextBox.Hide();
            decimalTextBox.Visible = false;
            decimalTextBox.MaximumValue = txtDecimal.MaximumValue;
            decimalTextBox.MinimumValue = txtDecimal.MinimumValue;
            decimalTextBox.IsMandatory = txtDecimal.IsMandatory;
            decimalTextBox.compareValidation = txtDecimal.compareValidation;
            decimalTextBox.Operator = txtDecimal.Operator;
            decimalTextBox.ValueToCompare = txtDecimal.ValueToCompare;
            decimalTextBox.Precision = txtDecimal.Precision;
            decimalTextBox.Scale = txtDecimal.Scale;
            // It gets a parent and a width because, as the comment above says, the box needs a
            // parent to validate.
            decimalTextBox.Width = 1;
            decimalTextBox.Parent = txtDecimal.Parent;

            using (decimalTextBox)
            {
                // All earlier errors are dropped; only rows failing this pass keep an error.
                htbErrorRecs.Clear();

                // Without a current source (no cell edited yet) or with a list that is not a
                // DataView, nothing is checked and IsValid stays true.
                if (cmgrSource != null && cmgrSource.List is DataView)
                {
                    DataView dv = (DataView)cmgrSource.List;
                    string col = null;
                    if ((dv.Table.PrimaryKey.Length) > 0)
                        col = dv.Table.PrimaryKey[0].ColumnName;

                    for (int i = 0; i < dv.Count; i++)
                    {
                        if (decimalTextBox.compareValidation && dcColumnToCompare != null)
                        {
                            string value = dv[i][dcColumnToCompare.ColumnName].ToString();
                            if (value != null && blnCompareAbsoluteValue)
                                try
                                {
                                    value = System.Math.Abs(decimal.Parse(value)).ToString();
                                }
                                catch { }
                            decimalTextBox.ValueToCompare = value;
                        }

                        if (!string.IsNullOrEmpty(ScaleMappingName) && dv.Table.Columns.Contains(ScaleMappingName) && !(dv[i][ScaleMappingName] is DBNull))
                        {
                            // Convert.ToByte throws on an out-of-range value in the
                            // scale column, which stops ValidateData for the whole grid.
                            byte scale = System.Convert.ToByte(dv[i][ScaleMappingName]);
                            // Per-row scale and precision stay in place for later rows that lack
                            // their own values.
                            decimalTextBox.Scale = scale;
                        }

                        if (!string.IsNullOrEmpty(PrecisionMappingName) && dv.Table.Columns.Contains(PrecisionMappingName))
                        {
                            byte precision = System.Convert.ToByte(dv[i][PrecisionMappingName]);
                            // Same total as in Edit: the row's precision plus the scale just read,
                            // so the scale must be set first.
                            decimalTextBox.Precision = (byte)(precision + decimalTextBox.Scale);
                        }

                        if (dv[i][MappingName].GetType() == typeof(decimal))
                            decimalTextBox.Text = decimal.Round((decimal)dv[i][MappingName], decimalTextBox.Scale).ToString();
                        else
                            decimalTextBox.Text = dv[i][MappingName].ToString();

                        decimalTextBox.ValidateData();

                        if (!decimalTextBox.IsValid)
                        {
                            blnIsValid = false;

                            // This must build the key exactly as GetKey does, or Paint and
                            // SetError will not find the error recorded here.
                            object key = col == null ? i.ToString() : dv[i][col].ToString();

                            // Two rows sharing the first primary-key value share one error entry.
                            htbErrorRecs[key] = decimalTextBox.MessageKey;
                        }
                    }
                }
            }

            Invalidate();
        }

        /// <summary>
        /// Evento que fija el texto del TextBox como el Text de la columna.
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            TextBox.Hide();
        }

        private void TxtDecimal_FontChanged(object sender, EventArgs e)
        {
            // The base text box follows the editor's font, since Paint draws cell text with
            // TextBox.Font.
            TextBox.Font = txtDecimal.Font;
        }
    }
}
