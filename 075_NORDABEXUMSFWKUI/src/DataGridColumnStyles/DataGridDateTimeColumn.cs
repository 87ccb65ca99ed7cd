/*
 * Provides a WinForms DataGrid column for date and time values that edits through a nested
 * DateTimePicker laid over the built-in text box. Edit copies the built-in box's bounds to the
 * picker, loads the stored value and attaches a ValueChanged handler. A change marks the column as
 * editing, and Commit detaches the handler, writes the picker's value, raises DateChangeCommitted
 * and calls the base commit. Stored values are shown as text chosen by Format and CustomFormat,
 * and Paint can fill a cell with a highlight colour supplied by a NordabexDataGridTableStyle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    public class DataGridDateTimeColumn : DataGridTextBoxColumn
    {
        private HorizontalAlignment halTextAlign;
        private StringFormat stfFormat;
        /// <summary>
        /// Starts as Custom; with a blank CustomFormat that shows dates as short date strings.
        /// </summary>
        private DateTimePickerFormat dtpFormat;
        private bool isShowingUpDown;
        /// <summary>
        /// Row and source saved by Edit only when the edited row is the current position; _rowNum
        /// stays -1 until then.
        /// </summary>
        private CurrencyManager _source;
        private string strCustomFormatString;
        private DataGridDatePicker DatePicker;
        /// <summary>
        /// Set by a value change or by a digit key in the picker, and cleared by Commit and Abort;
        /// Commit writes back only while it is true.
        /// </summary>
        private bool _isEditing;
        private int _rowNum;

        /// <summary>
        /// Ocurre cuando el control de fecha recibe el foco.
        /// </summary>
        public event System.EventHandler Enter;

        public DataGridDateTimeColumn()
        {
            this.Alignment = HorizontalAlignment.Center;
            halTextAlign = HorizontalAlignment.Right;
            stfFormat = new StringFormat();
            stfFormat.Alignment = StringAlignment.Far;
            dtpFormat = DateTimePickerFormat.Custom;
            DatePicker = new DataGridDatePicker();
            DatePicker.KeyPress += new System.Windows.Forms.KeyPressEventHandler(DatePicker_KeyPress);
            DatePicker.Enter += new EventHandler(DatePicker_Enter);
            strCustomFormatString = "";
            
            _isEditing = false;
            _rowNum = -1;
            _source = null;
            DatePicker.Hide();
            // The built-in text box is hidden whenever it loses focus, since the picker does the
            // editing.
            base.TextBox.Leave += TextBox_Leave;
        }

        /// <summary>
        /// Raises the column's Enter event with the column as sender when the picker gets focus.
        /// </summary>
        void DatePicker_Enter(object sender, EventArgs e)
        {
            if (this.Enter != null)
                this.Enter(this, e);
        }

        void TextBox_Leave(object sender, EventArgs e)
        {
            this.TextBox.Hide();
        }

        /// <summary>
        /// Determina si la tabla se encunetra en edición.
        /// </summary>
        public bool Editing
        {
            get
            {
                return _isEditing;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.stfFormat != null)
                {
                    this.stfFormat.Dispose();
                }
                base.TextBox.Dispose();
                this.DatePicker.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns text into a DateTime under the current culture, allowing spaces. When parsing
        /// fails, including for a null value, the original value is passed on to the base
        /// unchanged.
        /// </summary>
        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            try
            {
                value = DateTime.Parse(value.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces);
            }
            catch
            {
            }

            base.SetColumnValueAtRow(source, rowNum, value);

        }
        
        /// <summary>
        /// Returns the stored value as display text, except for columns of zero width, which get
        /// the raw value. Values that DateTime.TryParse cannot read are returned unchanged. For
        /// Custom, a non-blank CustomFormat is used, and is also applied to the picker; a format
        /// string that throws leaves the raw value, and a blank one gives the short date.
        /// </summary>
        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            try
            {
                object objValue = base.GetColumnValueAtRow(source, rowNum);
                if (base.Width == 0)
                {
                    return objValue;
                }

                DateTime result;
                if (objValue != null && DateTime.TryParse(objValue.ToString(), out result))
                    switch (dtpFormat)
                    {
                        case DateTimePickerFormat.Long:
                            objValue = result.ToLongDateString();
                            break;
                        case DateTimePickerFormat.Short:
                            objValue = result.ToShortDateString();
                            break;
                        case DateTimePickerFormat.Time:
                            objValue = result.ToShortTimeString();
                            break;
                        case DateTimePickerFormat.Custom:
                            if (!string.IsNullOrEmpty(this.strCustomFormatString) && !string.IsNullOrEmpty(this.strCustomFormatString.Trim()))
                            {
                                this.DatePicker.CustomFormat = this.strCustomFormatString;
                                try
                                {
                                    objValue = result.ToString(this.strCustomFormatString, CultureInfo.CurrentCulture);
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                objValue = result.ToShortDateString();
                            }
                            break;
                    }

                return objValue;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Hide the textbox child control of the column.
        /// </summary>
        protected override void ConcedeFocus()
        {
            // Hides the built-in text box before the grid moves focus away from the column.
            this.TextBox.Hide();
            base.ConcedeFocus();
        }

        /// <summary>
        /// Fills the cell with the table style's highlight colour for this row and column when one
        /// is set, and with the grid's brush otherwise. The temporary brush is disposed right after
        /// the fill, and a null value is drawn as empty text.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            Brush brush = backBrush;
            bool brushReleaseFlag = false;

            if (this.DataGridTableStyle is NORDABEX.UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle)
            {
                NORDABEX.UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle cdgts = (NORDABEX.UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle)this.DataGridTableStyle;
                if (cdgts.HasHighlighters)
                {
                    Color highlight = cdgts.GetHighLightColor(source.List[rowNum], this.MappingName);
                    if (highlight != Color.Empty)
                    {
                        brush = new SolidBrush(highlight);
                        brushReleaseFlag = true;
                    }
                }
            }

            g.FillRectangle(brush, bounds);

            if (brushReleaseFlag)
            {
                brush.Dispose();
            }

            string dataValue = (this.GetColumnValueAtRow(source, rowNum) ?? string.Empty).ToString();
            RectangleF rectangleF = new RectangleF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height);
            rectangleF.Inflate(0, -1);
            g.DrawString(dataValue, this.TextBox.Font, foreBrush, rectangleF, this.stfFormat);
        }

        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly,
            string instantText, bool cellIsVisible)
        {
            if (this.TextBox.IsDisposed)
            {
                return;
            }

            // Read-only columns and read-only grids get no editor at all.
            if (this.ReadOnly || this.DataGridTableStyle.DataGrid.ReadOnly)
            {
                return;
            }

            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            base.TextBox.TextAlign = this.halTextAlign;
            
            // For a row other than the current position, only the built-in text box set up by
            // base.Edit is used, and the picker is not shown.
            if (rowNum != source.Position)
            {
                return;
            }

            _rowNum = rowNum;
            _source = source;
            
            // Data Grid nunca asigna propiedad Parent, por lo que no se llama a función OnParentChanged.
            // A partir del primer evento realizado sobra la grilla se forza asignación del Parent.
            DatePicker.Parent = TextBox.Parent;
            DatePicker.Location = TextBox.Location;
            DatePicker.Format = dtpFormat;
            DatePicker.ShowUpDown = isShowingUpDown;
            DatePicker.Size = TextBox.Size;
            
            // DBNull is shown as the picker's MinDate, since a DateTimePicker cannot hold an empty
            // value.
            object o = base.GetColumnValueAtRow(source, rowNum);
            if (o == DBNull.Value)
            {
                DatePicker.Value = DatePicker.MinDate;
            }
            else
            {
                // Parses the stored value's text, so a stored text that DateTime.Parse cannot
                // read throws here.
                DatePicker.Value = System.DateTime.Parse(o.ToString());
            }
            
            this.TextBox.Visible = false;
            DatePicker.Visible = cellIsVisible;
            DatePicker.BringToFront();
            DatePicker.Focus();
            // Attached after the value is loaded, so loading it does not mark the cell as edited;
            // Commit removes the handler again.
            DatePicker.ValueChanged += new System.EventHandler(DatePicker_ValueChanged);
        }

        /// <summary>
        /// Alineación del Texto de los datos.
        /// </summary>
        public HorizontalAlignment DataAlignment
        {
            get
            {
                return this.halTextAlign;
            }
            set
            {
                // The StringFormat drives Paint, while halTextAlign is applied to the built-in
                // text box in Edit.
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

        /// <summary>
        /// Alineación del Texto del encabezado.
        /// </summary>
        public HorizontalAlignment HeaderAlignment
        {
            get
            {
                return this.Alignment;
            }
            set
            {
                this.Alignment = value;
            }
        }

        /// <summary>
        /// Formato de las fechas.
        /// </summary>
        public DateTimePickerFormat Format
        {
            get
            {
                return this.dtpFormat;
            }
            set
            {
                // Used for display text right away and for the picker's Format at the next Edit.
                dtpFormat = value;
            }
        }

        /// <summary>
        /// Cadena de conversión para las fechas.
        /// </summary>
        public string CustomFormat
        {
            get
            {
                return this.strCustomFormatString;
            }
            set
            {
                strCustomFormatString = value;
            }
        }

        /// <summary>
        /// Indica si el conbtrol esta utilizando el botón de explorador de calendario o el botón de actualización.
        /// </summary>
        public bool IsShowingUpDown
        {
            get
            {
                return this.isShowingUpDown;
            }
            set
            {
                // Copied to the picker's ShowUpDown at the next Edit.
                this.isShowingUpDown = value;
            }
        }

        /// <summary>
        /// Ocurre sí el valor del control DateTimePicker cambia tanto programaticamente como por la interacción con el usuario.
        /// </summary>
        public event System.EventHandler DateChangeCommitted;

        /// <summary>
        /// Marks the cell as edited, tells the grid through ColumnStartedEditing and passes the
        /// picker to StateController.NotifyStateChange.
        /// </summary>
        private void DatePicker_ValueChanged(object sender, System.EventArgs e)
        {
            this._isEditing = true;
            base.ColumnStartedEditing((Control)sender);
            StateController.NotifyStateChange((Control)sender);
        }

        private void DataGrid_Scroll(object sender, System.EventArgs e)
        {
            if (this.DatePicker.Visible)
            {
                DatePicker.Hide();
            }
            base.TextBox.Hide();
        }

        private void DatePicker_Leave(object sender, System.EventArgs e)
        {
            if (_isEditing && _rowNum > -1)
            {
                SetColumnValueAtRow(_source, _rowNum, DatePicker.Value);
                _isEditing = false;
                _rowNum = -1;
                this.Invalidate();
            }
            DatePicker.Hide();
            base.TextBox.Hide();
            DatePicker.ValueChanged -= new System.EventHandler(this.DatePicker_ValueChanged);
        }
        
        /// <summary>
        /// Shrinks the picker to empty bounds first. When the cell was edited, it detaches the
        /// ValueChanged handler, writes the picker's value at rowNum, raises DateChangeCommitted
        /// and returns the base commit result. Otherwise it hides the picker, detaches the handler
        /// and returns true without writing.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            DatePicker.Bounds = Rectangle.Empty;
            if ( _isEditing )
            {
                _isEditing = false;

                // A new delegate for the same method and target compares equal, so this removes
                // the handler that Edit attached.
                DatePicker.ValueChanged -= new System.EventHandler(this.DatePicker_ValueChanged);
                SetColumnValueAtRow(dataSource, rowNum, DatePicker.Value);
                if (this.DateChangeCommitted != null)
                {
                    this.DateChangeCommitted(this, new System.EventArgs());
                }

                return base.Commit (dataSource, rowNum);
            }

            DatePicker.Hide();
            DatePicker.ValueChanged -= new System.EventHandler(this.DatePicker_ValueChanged);
            return true;
        }

        /// <summary>
        /// Clears the editing flag so a later Commit does not write the picker's value after a
        /// cancel.
        /// </summary>
        protected override void Abort(int rowNum)
        {
            _isEditing = false;
            base.Abort(rowNum);
        }

        private void DatePicker_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Digits and the characters from '`' to 'i' (codes 0x60 to 0x69, the values of
            // Keys.NumPad0 to Keys.NumPad9) mark the cell as edited even before ValueChanged
            // fires.
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') ||
                (e.KeyChar >= '`' && e.KeyChar <= 'i'))
            {
                _isEditing = true;
            }
        }

        /// <summary>
        /// A DateTimePicker whose arrow and Enter keys move focus between cells instead of between
        /// date parts.
        /// </summary>
        public class DataGridDatePicker : System.Windows.Forms.DateTimePicker
        {
            private const int WM_KEYUP = 0x101;

            protected override bool ProcessKeyMessage(ref Message m)
            {
                // Key messages whose WParam is the Tab key are reported as handled, so the picker
                // does not process Tab itself.
                if ((int)m.WParam == (int)Keys.Tab)
                {
                    return true;
                }
                return base.ProcessKeyMessage(ref m);
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                // Return and Right are turned into Tab, and Left into Shift+Tab, then handed to
                // ProcessDialogKey to move focus forward or back; all other keys keep the normal
                // handling.
                switch (keyData)
                {
                    case Keys.Return:
                    case Keys.Right:
                        keyData = Keys.Tab;
                        return ProcessDialogKey(keyData);
                    case Keys.Left:
                        keyData = Keys.Tab | Keys.Shift;
                        return ProcessDialogKey(keyData);
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);

                }

            }
        }
    }
}
