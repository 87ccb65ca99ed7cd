/*
 * Grid column style that stores ValueMember keys, paints them as DisplayMember text, and edits
 * them through one drop-down combo laid over the cell's text box. Edit places and shows the combo
 * for the current row and can narrow its list by values from that row. Combo_Leave or Commit
 * writes the chosen text back, and SetColumnValueAtRow turns it into a key. ValidateData checks
 * each row of the grid's DataView and records messages in htbErrors under GetKey's key. Paint and
 * SetError read that table to show errors. _rowNum, _source and _isEditing carry one edit from
 * Edit to its write-back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    public class DataGridComboBoxColumn : DataGridTextBoxColumn, IValidator
    {
        /// <summary>
        /// One editor instance serves every row; Edit moves it over whichever cell is being edited.
        /// </summary>
        private NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo Combo;
        private CurrencyManager _source;
        /// <summary>
        /// -1 means no edit is pending, and Combo_Leave writes back only when it is above -1.
        /// </summary>
        private int _rowNum;
        private bool _isEditing;
        private StringFormat stfFormat;
        private HorizontalAlignment halTextAlign;
        private NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider epr;
        private Icon eprIcon;
        private bool blnIsValid;
        /// <summary>
        /// Maps a row key from GetKey to a message key; an entry whose text is blank draws no icon
        /// in Paint.
        /// </summary>
        private System.Collections.Hashtable htbErrors;
        private string[] strFilters;
        private bool blnApplyFilter;
        private bool blnAddBlankRow;
        /// <summary>
        /// Raised from the combo's SelectedIndexChanged handler that Edit attaches, not from the
        /// combo's own SelectionChangeCommitted event.
        /// </summary>
        public event EventHandler SelectionChangeCommitted;

        public DataGridComboBoxColumn()
        {
            Combo = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo();
            Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            Combo.Leave += new EventHandler(Combo_Leave);
            // Paint draws the value with stfFormat, so DataAlignment, not this setting, places the
            // painted cell text.
            Alignment = HorizontalAlignment.Center;
            stfFormat = new StringFormat();
            stfFormat.Alignment = StringAlignment.Near;
            halTextAlign = HorizontalAlignment.Left;
            htbErrors = new System.Collections.Hashtable();
            blnIsValid = true;
            blnApplyFilter = false;
            blnAddBlankRow = false;

            _source = null;
            _rowNum = -1;
            _isEditing = false;


        }

        public object DataSource
        {
            get { return Combo.DataSource; }
            set { Combo.DataSource = value; }
        }
        public string DisplayMember
        {
            get { return Combo.DisplayMember; }
            set { Combo.DisplayMember = value; }
        }
        public string ValueMember
        {
            get { return Combo.ValueMember; }
            set { Combo.ValueMember = value; }
        }
        [System.ComponentModel.Category("Data")]
        public bool ShowDescription
        {
            get { return Combo.ShowDescription; }
            set { Combo.ShowDescription = value; }
        }
        [System.ComponentModel.Category("Data")]
        public string ComboBoxDescriptionMember
        {
            get { return Combo.DescriptionMember; }
            set { Combo.DescriptionMember = value; }
        }
        public bool IsMandatory
        {
            get { return Combo.IsMandatory; }
            set { Combo.IsMandatory = value; }
        }
        public bool IsValid
        {
            get { return blnIsValid; }
        }

        /// <summary>
        /// Keeps stfFormat in step with the value: Left maps to Near, Center to Center and Right to
        /// Far. Edit also applies the value to the text box.
        /// </summary>
        public HorizontalAlignment DataAlignment
        {
            get { return halTextAlign; }
            set
            {
                halTextAlign = value;
                switch (halTextAlign)
                {
                    case System.Windows.Forms.HorizontalAlignment.Center:
                        stfFormat.Alignment = StringAlignment.Center;
                        break;
                    case System.Windows.Forms.HorizontalAlignment.Left:
                        stfFormat.Alignment = StringAlignment.Near;
                        break;
                    case System.Windows.Forms.HorizontalAlignment.Right:
                        stfFormat.Alignment = StringAlignment.Far;
                        break;
                }
            }
        }

        public bool Editing
        {
            get { return _isEditing; }
        }

        /// <summary>
        /// The error provider and its icon are created only when ReadOnly is set to false. Setting
        /// it to true disposes both, so SetError does nothing while they are null.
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
                if (!value)
                {
                    if (epr == null)
                    {
                        epr = new NORDABEX.UMS.FWK.UI.ErrorProvider.NordabexErrorProvider();
                    }
                    if (eprIcon == null)
                    {
                        eprIcon = new Icon(StateController.IconStream);
                    }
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
        /// Edit uses this only together with a non-empty FilterColumns, a DataRowView current row,
        /// and a DataTable or DataView data source.
        /// </summary>
        public bool ApplyFilter
        {
            get { return blnApplyFilter; }
            set { blnApplyFilter = value; }
        }

        public string[] FilterColumns
        {
            get { return strFilters; }
            set { strFilters = value; }
        }

        /// <summary>
        /// When filtering applies, Edit adds a row whose ValueMember is 0 if none matches the
        /// filter.
        /// </summary>
        public bool AddBlankRow
        {
            get { return blnAddBlankRow; }
            set { blnAddBlankRow = value; }
        }

        //========= control events =========

        private void Combo_Leave(object sender, EventArgs e)
        {
            // Writes back only if a selection change marked the edit and Edit recorded a row. A
            // valid combo removes the row's error, while an invalid one leaves the previous entry
            // as it was.
            if (_isEditing && _rowNum > -1)
            {
                Combo.ValidateData();
                if (Combo.IsValid)
                {
                    htbErrors.Remove(GetKey(_source, _rowNum));
                }

                // Combo.Text holds display text, and SetColumnValueAtRow maps it back to the
                // ValueMember key.
                SetColumnValueAtRow(_source, _rowNum, Combo.Text);
                _isEditing = false;
                _rowNum = -1;
                this.Invalidate();
            }
            Combo.Hide();
            // Removes the handlers Edit attached, so they do not pile up over repeated edits.
            Combo.SelectedIndexChanged -= new EventHandler(Combo_SelectionChangeCommitted);
            this.DataGridTableStyle.DataGrid.Scroll -= new EventHandler(DataGrid_Scroll);
        }

        private void Combo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            _isEditing = true;

            // Tells the grid that this cell is being edited, which leads the grid to call Commit
            // for it later.
            base.ColumnStartedEditing((Control)sender);
            if (SelectionChangeCommitted != null)
            {
                SelectionChangeCommitted(this, e);
            }
            StateController.NotifyStateChange((Control)sender);
        }

        /// <summary>
        /// The combo sits at fixed coordinates inside the grid, so after a scroll it would no
        /// longer cover its cell; it is hidden instead.
        /// </summary>
        private void DataGrid_Scroll(object sender, EventArgs e)
        {
            if (Combo.Visible)
            {
                Combo.Hide();
            }
        }

        /// <summary>
        /// Also disposes the inherited TextBox, and Edit returns at once if it is disposed.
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
                if (stfFormat != null)
                {
                    stfFormat.Dispose();
                }
                Combo.Dispose();
                htbErrors = null;
                if (eprIcon != null)
                {
                    eprIcon.Dispose();
                    eprIcon = null;
                }
                this.TextBox.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing for a read-only column or grid. For a row that is not the source's current
        /// position, it stops after the base text-box setup and does not show the combo.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            if (this.TextBox.IsDisposed)
            {
                return;
            }
            if (ReadOnly || this.DataGridTableStyle.DataGrid.ReadOnly)
            {
                return;
            }

            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
            this.TextBox.TextAlign = halTextAlign;

            if (rowNum != source.Position)
            {
                return;
            }

            _rowNum = rowNum;
            _source = source;

            // Builds a RowFilter from the current row's values for the FilterColumns names that
            // its table has. Quotes are doubled, so filters {A, B} with A=1 and B=x'y give "A =
            // '1' AND B = 'x''y'".
            if (ApplyFilter && strFilters != null && strFilters.Length > 0 && source.Current is DataRowView)
            {
                if (DataSource is DataTable || DataSource is DataView)
                {
                    DataView dvwFiltered = null;
                    if (DataSource is DataTable)
                    {
                        dvwFiltered = (DataSource as DataTable).DefaultView;
                    }
                    else
                    {
                        dvwFiltered = DataSource as DataView;
                    }

                    DataRowView rowData = source.Current as DataRowView;
                    System.Text.StringBuilder sbFilter = new System.Text.StringBuilder();
                    foreach (string filter in strFilters)
                    {
                        if (rowData.Row.Table.Columns.Contains(filter))
                        {
                            string filterValue = Convert.ToString(rowData[filter]).Replace("'", "''");
                            if (sbFilter.Length > 0)
                            {
                                sbFilter.AppendFormat(" AND {0} = '{1}'", filter, filterValue);
                            }
                            else
                            {
                                sbFilter.AppendFormat("{0} = '{1}'", filter, filterValue);
                            }
                        }
                    }

                    // Blank row so that the cell value can be cleared
                    if (AddBlankRow && dvwFiltered.Table.Select(sbFilter.Length > 0 ? string.Format("{0} = 0 AND {1}", ValueMember, sbFilter.ToString()) : string.Format("{0} = 0", ValueMember)).Length == 0)
                    {
                        // The Select above searches the whole table, not the filtered view, for a
                        // ValueMember-0 row with the same filter values, so repeated edits do not
                        // add it twice. The new row copies the filter columns that both tables
                        // have, so the RowFilter set below keeps it visible.
                        DataRow row = dvwFiltered.Table.NewRow();
                        foreach (string filter in strFilters)
                        {
                            if (rowData.Row.Table.Columns.Contains(filter) && dvwFiltered.Table.Columns.Contains(filter))
                            {
                                row[filter] = rowData[filter];
                            }
                        }
                        row[ValueMember] = 0;
                        dvwFiltered.Table.Rows.Add(row);
                    }

                    // If none of the listed columns exists in the row's table, the filter is
                    // cleared and every item shows again.
                    if (sbFilter.Length > 0)
                    {
                        dvwFiltered.RowFilter = sbFilter.ToString();
                    }
                    else
                    {
                        dvwFiltered.RowFilter = string.Empty;
                    }
                }
            }

            // Puts the combo exactly over the text box that the base Edit placed in the cell.
            Combo.Parent = this.TextBox.Parent;
            Combo.Location = this.TextBox.Location;
            Combo.Size = this.TextBox.Size;
            // Preselects by exact display text; FindStringExact gives -1 when nothing matches,
            // which leaves no selection.
            Combo.SelectedIndex = Combo.FindStringExact(this.TextBox.Text);
            Combo.Text = this.TextBox.Text;
            Combo.Visible = true;
            // Attached only after SelectedIndex and Text are set, so the preselection above does
            // not set _isEditing or raise SelectionChangeCommitted.
            Combo.SelectedIndexChanged += new EventHandler(Combo_SelectionChangeCommitted);
            this.DataGridTableStyle.DataGrid.Scroll += new EventHandler(DataGrid_Scroll);
            Combo.BringToFront();
            if (!this.ReadOnly)
            {
                // Shows any error stored for this row next to the combo.
                SetError(GetKey(source, rowNum));
            }
            Combo.Focus();
            // Hides the base text box so that only the combo shows in the cell.
            this.TextBox.Visible = false;
        }

        /// <summary>
        /// With no selection change since Edit, it returns true and writes nothing, so an untouched
        /// cell keeps its stored key. The flag is cleared before the write-back.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (_isEditing)
            {
                _isEditing = false;
                Combo.ValidateData();
                if (Combo.IsValid)
                {
                    htbErrors.Remove(GetKey(dataSource, rowNum));
                }
                SetColumnValueAtRow(dataSource, rowNum, Combo.Text);
                return base.Commit(dataSource, rowNum);
            }
            return true;
        }

        /// <summary>
        /// Turns the stored key into display text by scanning every row of the combo's underlying
        /// table, ignoring any RowFilter, and comparing trimmed strings: a stored 5 matches a
        /// ValueMember of " 5 ". No match returns DBNull. Any exception returns null, for example
        /// when the data source is a DataTable and the DataView cast fails.
        /// </summary>
        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            try
            {
                if (Combo.DataSource == null)
                {
                    return DBNull.Value;
                }

                object val = base.GetColumnValueAtRow(source, rowNum);
                DataView dvw = (DataView)Combo.DataSource;
                int rows = dvw.Table.Rows.Count;
                int i = 0;
                for (; i < rows; i++)
                {
                    if (val.ToString().Trim().Equals(dvw.Table.Rows[i][Combo.ValueMember].ToString().Trim()))
                    {
                        break;
                    }
                }
                if (i < rows)
                {
                    return dvw.Table.Rows[i][Combo.DisplayMember];
                }
                else
                {
                    return DBNull.Value;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The reverse of GetColumnValueAtRow: the first table row whose trimmed DisplayMember
        /// equals the trimmed text supplies the ValueMember to store. Text that matches no row
        /// stores DBNull. Rows hidden by the filter still match, and duplicate display texts
        /// resolve to the first row.
        /// </summary>
        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            object val = value;
            DataView dvw = (Combo.DataSource is DataTable) ? ((DataTable)Combo.DataSource).DefaultView : (DataView)Combo.DataSource;
            int rows = dvw.Table.Rows.Count;
            int i = 0;
            for (; i < rows; i++)
            {
                if (val.ToString().Trim().Equals(dvw.Table.Rows[i][Combo.DisplayMember].ToString().Trim()))
                {
                    break;
                }
            }
            if (i < rows)
            {
                val = dvw.Table.Rows[i][Combo.ValueMember];
            }
            else
            {
                val = DBNull.Value;
            }
            // Moves the currency manager to the target row before the base write.
            if (source.Position != rowNum)
            {
                source.Position = rowNum;
            }
            base.SetColumnValueAtRow(source, rowNum, val);
        }

        /// <summary>
        /// Fills the background with the table style's highlight colour when it gives one for this
        /// row and column, and with the grid's brush otherwise. Only a brush created here is
        /// disposed.
        /// </summary>
        protected override void Paint(System.Drawing.Graphics g, Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            Brush brd = backBrush;
            bool blnDispose = false;
            if (this.DataGridTableStyle is NORDABEX.UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle)
            {
                NORDABEX.UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle style = (NORDABEX.UMS.FWK.UI.TableStyle.NordabexDataGridTableStyle)this.DataGridTableStyle;
                if (style.HasHighlighters)
                {
                    Color c = style.GetHighLightColor(source.List[rowNum], this.MappingName);
                    if (c != Color.Empty)
                    {
                        brd = new SolidBrush(c);
                        blnDispose = true;
                    }
                }
            }
            g.FillRectangle(brd, bounds);
            if (blnDispose)
            {
                brd.Dispose();
            }

            // GetColumnValueAtRow returns null when the lookup throws, which paints as empty
            // text.
            string value = Convert.ToString(this.GetColumnValueAtRow(source, rowNum));
            // Inflate(0, -1) moves the top down 1 pixel and cuts the height by 2, keeping text off
            // the cell borders.
            RectangleF rtfBounds = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            rtfBounds.Inflate(0, -1);
            g.DrawString(value, this.TextBox.Font, foreBrush, rtfBounds, stfFormat);

            // Uses the same key scheme as ValidateData, so stored errors match the row being
            // painted.
            object key = GetKey(source, rowNum);
            if (!this.ReadOnly && htbErrors[key] != null && htbErrors[key].ToString().Trim().Length > 0)
            {
                // Draws the icon at the cell's left edge, centred vertically in the cell.
                g.DrawIcon(eprIcon, bounds.X + 1, bounds.Y + (bounds.Height - eprIcon.Height) / 2);
            }
        }

        /// <summary>
        /// Clears all stored errors, then loads each row's value of this column into a hidden
        /// temporary combo with the same members and IsMandatory setting, and validates it there.
        /// The real editor's selection stays untouched. IsValid becomes false if any row fails, and
        /// the grid is repainted to show the icons.
        /// </summary>
        public void ValidateData()
        {
            blnIsValid = true;
            htbErrors.Clear();

            // cmbTemp is given Combo.Parent below, so this gives the editor a parent first; a
            // parent with an empty name is also replaced by the grid.
            if (Combo.Parent == null || Combo.Parent.Name == string.Empty)
            {
                Combo.Parent = this.DataGridTableStyle.DataGrid;
            }

            NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo cmbTemp = new NORDABEX.UMS.FWK.UI.ComboBox.NordabexCombo();
            Combo.Hide();
            cmbTemp.Hide();
            cmbTemp.Visible = false;
            cmbTemp.IsMandatory = Combo.IsMandatory;
            cmbTemp.Width = 1;
            cmbTemp.Parent = Combo.Parent;
            // Binds to a copy whose DefaultView has no RowFilter, so values filtered out in the
            // editor still validate, and the real list's position and filter stay as they were.
            DataTable dtbTemp = ((DataView)Combo.DataSource).Table.Copy();
            cmbTemp.DataSource = dtbTemp.DefaultView;
            cmbTemp.DisplayMember = Combo.DisplayMember;
            cmbTemp.ValueMember = Combo.ValueMember;

            CurrencyManager cmgr = (CurrencyManager)this.DataGridTableStyle.DataGrid.BindingContext[this.DataGridTableStyle.DataGrid.DataSource];
            if (cmgr != null && cmgr.List is DataView)
            {
                DataView dvw = (DataView)cmgr.List;
                string strKey = null;
                if (dvw.Table.PrimaryKey.Length > 0)
                {
                    strKey = dvw.Table.PrimaryKey[0].ColumnName;
                }

                for (int i = 0; i < dvw.Count; i++)
                {
                    // Clears the text and the selection first, so a value that is not in the list
                    // is not judged against the previous row's selection.
                    cmbTemp.Text = string.Empty;
                    cmbTemp.SelectedIndex = -1;
                    cmbTemp.SelectedValue = dvw[i][this.MappingName];
                    cmbTemp.ValidateData();
                    if (!cmbTemp.IsValid)
                    {
                        blnIsValid = false;
                        // Built the same way as GetKey: the first primary-key column's value, or
                        // the view index as text.
                        object key = (strKey == null) ? i.ToString() : dvw[i][strKey].ToString();
                        // Rows that share the same first primary key value share one entry;
                        // the last invalid row's message is kept.
                        htbErrors[key] = cmbTemp.MessageKey;
                    }
                }
            }
            cmbTemp.Dispose();
            this.Invalidate();
        }

        /// <summary>
        /// Returns the row's first primary-key value as text, or the row number as text when the
        /// list is not a DataView or its table has no primary key. For example, row 3 with key
        /// column Id=42 gives "42".
        /// </summary>
        private object GetKey(CurrencyManager cmgr, int rowNum)
        {
            object key = rowNum.ToString();
            if (cmgr != null && cmgr.List is DataView)
            {
                DataView dvw = (DataView)cmgr.List;
                string strKey = null;
                if (dvw.Table.PrimaryKey.Length > 0)
                {
                    strKey = dvw.Table.PrimaryKey[0].ColumnName;
                }
                key = (strKey == null) ? rowNum.ToString() : dvw[rowNum][strKey].ToString();
            }
            return key;
        }

        /// <summary>
        /// Does nothing while the column is read-only, because epr is null then. Otherwise it
        /// attaches the row's stored message to the combo, or clears it with an empty string, and
        /// sets a negative icon padding equal to the combo's width plus 1.
        /// </summary>
        private void SetError(object key)
        {
            if (epr == null)
            {
                return;
            }
            if (epr.ContainerControl == null)
            {
                epr.ContainerControl = (ContainerControl)this.DataGridTableStyle.DataGrid.FindFormEx();
            }
            if (htbErrors[key] != null)
            {
                epr.SetError(Combo, htbErrors[key].ToString());
                epr.SetIconPadding(Combo, -1 * Combo.Width - 1);
            }
            else
            {
                epr.SetError(Combo, "");
            }
        }
    }
}
