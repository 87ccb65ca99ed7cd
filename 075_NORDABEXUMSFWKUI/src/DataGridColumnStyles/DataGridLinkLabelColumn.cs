/*
 * Shows a data-bound column as link text and turns a click on a cell into a LinkColumnClick event.
 * A single NordabexLinkLabel is added to the grid and moved over the cell of this column under the
 * mouse pointer. The grid's MouseMove handler invalidates the column while the pointer is over one
 * of its cells, and Paint then fills and shows the label there, drawing every other cell as plain
 * text in a matching font. Clicking the label hit-tests the grid for row and column and raises the
 * event. Leaving the label, or moving off the column, hides it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    /// <summary>
    /// A dataGrid column for displaying a linklabel
    /// </summary>
    public class DataGridLinkLabelColumn : DataGridColumnStyle
    {
        /// <summary>
        /// One label is shared by all rows; Paint moves it to the hovered cell and stores that
        /// row's list item in its Tag, which the click handler passes on.
        /// </summary>
        private LinkLabel.NordabexLinkLabel lblLabel;
        /// <summary>
        /// Only read back by DataAlignment; the drawn text takes its alignment from sf.
        /// </summary>
        private HorizontalAlignment halTextAlign;
        /// <summary>
        /// Format for text drawn in cells without the label: centered both ways and kept on one
        /// line.
        /// </summary>
        private StringFormat sf;

        /// <summary>
        /// Raised only from a click on the label while it shows non-empty text.
        /// </summary>
        public event LinkColumnClickEventHandler LinkColumnClick;

        // Fields
        private readonly LinkColumnClickEventHandler InitialClickHandler;
        /// <summary>
        /// With this set, the path "C:\docs\report.pdf" shows, and is passed on click, as
        /// "report.pdf".
        /// </summary>
        public bool ShowFileNameOnly { get; set; } //We should use this as GetFileName requires some special chars not to be there and as we are already inside U.M.S it seems redundant to enforce such restriction.

        public DataGridLinkLabelColumn()
            : this(null)
        {
        }
        /// <summary>
        /// A handler passed here is attached at once and remembered so Dispose can detach it.
        /// </summary>
        public DataGridLinkLabelColumn(LinkColumnClickEventHandler clickHandler)
        {
            this.lblLabel = new LinkLabel.NordabexLinkLabel();
            lblLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.Alignment = HorizontalAlignment.Center;
            this.halTextAlign = HorizontalAlignment.Center;
            this.sf = new StringFormat();
            this.sf.LineAlignment = StringAlignment.Center;
            this.sf.Alignment = StringAlignment.Center;
            this.sf.FormatFlags = StringFormatFlags.NoWrap;
            this.lblLabel.AutoEllipsis = true;
            this.lblLabel.Click += new EventHandler(this.lblLabel_Click);
            this.lblLabel.Leave += new EventHandler(this.lblLabel_Leave);
            this.lblLabel.Hide();
            // Only a non-null handler is kept; with null the event starts with no subscribers.
            if (clickHandler != null)
            {
                this.InitialClickHandler = clickHandler;
                this.LinkColumnClick += clickHandler;
            }
        }

        /// <summary>
        /// Hides the label when focus moves off it, so it does not stay over a cell.
        /// </summary>
        private void lblLabel_Leave(object sender, EventArgs e)
        {
            this.lblLabel.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the handler given to the constructor is removed; handlers added later
                // through the event stay attached.
                if (this.InitialClickHandler != null)
                {
                    this.LinkColumnClick -= this.InitialClickHandler;
                }
                if (this.sf != null)
                {
                    this.sf.Dispose();
                }
                if (this.lblLabel != null)
                {
                    this.lblLabel.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public new HorizontalAlignment DataAlignment
        {
            get
            {
                return this.halTextAlign;
            }

            set
            {
                this.halTextAlign = value;

                switch (this.halTextAlign)
                {
                    case HorizontalAlignment.Center:
                        this.sf.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Left:
                        this.sf.Alignment = StringAlignment.Near;
                        break;
                    case HorizontalAlignment.Right:
                        this.sf.Alignment = StringAlignment.Far;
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
                return this.Alignment;
            }
            set
            {
                this.Alignment = value;
            }
        }

        /// <summary>
        /// There is no edit state to roll back, because the column never writes to its data source.
        /// </summary>
        protected override void Abort(int rowNum)
        {
        }

        /// <summary>
        /// Reports success without writing anything, so the grid always treats this column's edits
        /// as committed.
        /// </summary>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            return true;
        }

        /// <summary>
        /// Editing only places the label over the cell with the grid's display text; nothing here
        /// can change the value.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
        {
            if (cellIsVisible)
            {
                this.lblLabel.Text = displayText;
                this.lblLabel.Bounds = bounds;
                this.lblLabel.Show();
            }
        }

        /// <summary>
        /// The row can be no shorter than the label's minimum height.
        /// </summary>
        protected override int GetMinimumHeight()
        {
            return this.lblLabel.MinimumSize.Height;
        }

        protected override int GetPreferredHeight(Graphics g, object value)
        {
            return this.GetPreferredSize(g, value).Height;
        }

        /// <summary>
        /// Setting the label's text changes the hosted label as a side effect; null and DBNull
        /// measure as empty text.
        /// </summary>
        protected override Size GetPreferredSize(Graphics g, object value)
        {
            lblLabel.Text = (value == null || value == DBNull.Value) ? string.Empty : value.ToString();
            return this.lblLabel.PreferredSize;
        }

        /// <summary>
        /// Builds brushes from the grid's colors and passes them to the full Paint overload; with
        /// no grid, nothing is painted.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
        {
            System.Windows.Forms.DataGrid grid = this.DataGridTableStyle.DataGrid;
            if (grid != null)
            {
                this.Paint(g, bounds, source, rowNum, new SolidBrush(grid.BackColor), new SolidBrush(grid.ForeColor), alignToRight);
            }
        }

        /// <summary>
        /// Paints with alignToRight false.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            this.Paint(g, bounds, source, rowNum, false);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);
            System.Windows.Forms.DataGrid grid = this.DataGridTableStyle.DataGrid;
            if (grid == null) return;
            // The screen cursor position is converted to grid coordinates, so the label appears
            // only in the cell under the pointer.
            Point point = grid.PointToClient(Cursor.Position);
            if (bounds.Contains(point))
            {
                object columnValue = base.GetColumnValueAtRow(source, rowNum);

                if (columnValue == null || columnValue == DBNull.Value)
                {
                    this.lblLabel.Text = String.Empty;
                }
                else
                {
                    string displayValue = columnValue.ToString();
                    if (this.ShowFileNameOnly)
                    {
                        this.lblLabel.Text = Path.GetFileName(displayValue); //we don't want to show the whole path in the grid vertical space is pretty valuable.
                    }
                    else
                    {
                        this.lblLabel.Text = displayValue;
                    }
                }
                // The row's list item is kept in Tag so a later click can report which row the
                // link belongs to.
                this.lblLabel.Tag = source.List[rowNum];
                this.lblLabel.Bounds = bounds;
                this.lblLabel.Show();
            }
            else
            {
                // The label is hidden only when it still sits on this very cell. Otherwise,
                // painting other cells would hide the label placed on the hovered one.
                if (this.lblLabel.Bounds.Equals(bounds))
                {
                    this.lblLabel.Bounds = Rectangle.Empty;
                    this.lblLabel.Hide();
                }

                // The grid's font is cloned and, if the label always underlines, replaced with an
                // underlined copy, so plain cells look like the label.
                Font l = grid.Font.Clone() as Font;
                if (this.lblLabel.LinkBehavior == LinkBehavior.AlwaysUnderline)
                {
                    l = new Font(l.Name, l.Size, l.Style | FontStyle.Underline, l.Unit, l.GdiCharSet, l.GdiVerticalFont);
                }
                var value = base.GetColumnValueAtRow(source, rowNum);
                string displayValue = null;
                if (value == null || value == DBNull.Value)
                {
                    displayValue = string.Empty;
                }
                else
                {
                    displayValue = value.ToString();
                }
                // Plain cells get the same file-name trimming as the label.
                if (this.ShowFileNameOnly) //Even if we are not painting we need to show the file name for consistency.
                {
                    displayValue = Path.GetFileName(displayValue);
                }
                g.DrawString(
                    displayValue,
                    l,
                    foreBrush,
                    bounds,
                    this.sf);
                l.Dispose();
            }
        }

        /// <summary>
        /// Any exception while reading the value is turned into null instead of being passed on.
        /// </summary>
        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            try
            {
                return base.GetColumnValueAtRow(source, rowNum);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The label moves to the new grid, and the grid's mouse moves drive where the label is
        /// shown.
        /// </summary>
        protected override void SetDataGridInColumn(System.Windows.Forms.DataGrid value)
        {
            base.SetDataGridInColumn(value);
            if (lblLabel.Parent != null)
            {
                lblLabel.Parent.Controls.Remove(lblLabel);
            }
            if (value != null)
            {
                value.Controls.Add(lblLabel);
                // The handler is added each time a non-null grid is set.
                value.MouseMove += this.value_MouseMove;
            }
        }
        private void value_MouseMove(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.DataGrid.HitTestInfo info = ((System.Windows.Forms.DataGrid)sender).HitTest(e.Location);
            // Only cells in this column, found by this style's index among the table style's
            // column styles, trigger a repaint that moves the label there.
            if ((info.Type == System.Windows.Forms.DataGrid.HitTestType.Cell) && (info.Column == this.DataGridTableStyle.GridColumnStyles.IndexOf(this)))
            {
                this.Invalidate();
            }
            else if (lblLabel != null)
            {
                lblLabel.Hide();
            }
        }

        private void lblLabel_Click(object sender, EventArgs e)
        {
            // Empty label text raises no event, for example when the hovered cell holds null or
            // DBNull.
            if (this.lblLabel.Text != String.Empty)
            {
                // Control.MousePosition is in screen coordinates and is converted to the grid's
                // client area before hit-testing; without a grid, info stays null.
                System.Windows.Forms.DataGrid.HitTestInfo info = this.DataGridTableStyle.DataGrid != null ? this.DataGridTableStyle.DataGrid.HitTest(this.DataGridTableStyle.DataGrid.PointToClient(Control.MousePosition)) : null;
                int rowIndex = -1, colIndex = -1;
                // Row and column stay -1 when the click point is not over a cell.
                if (info != null && info.Type == System.Windows.Forms.DataGrid.HitTestType.Cell)
                {
                    rowIndex = info.Row;
                    colIndex = info.Column;
                }
                this.OnLinkColumnClick(new LinkColumnClickEventArgs(this.lblLabel.Text, this.lblLabel.Tag, rowIndex, colIndex));
            }
        }

        /// <summary>
        /// Copies nothing before invoking, so handlers run in the order they were attached.
        /// </summary>
        protected void OnLinkColumnClick(LinkColumnClickEventArgs e)
        {
            if (this.LinkColumnClick != null)
            {
                this.LinkColumnClick(this, e);
            }
        }
    }


    /// <summary>
    /// Data is the label's text, possibly trimmed to a file name, and RowView is the row's list
    /// item from the label's Tag.
    /// </summary>
    public class LinkColumnClickEventArgs : EventArgs
    {
        private object data;
        private object rowView;

        /// <summary>
        /// -1 when the click was not over a grid cell.
        /// </summary>
        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }

        public LinkColumnClickEventArgs(object data, object rowView, int rowIndex, int columnIndex)
        {
            this.data = data;
            this.rowView = rowView;
            this.RowIndex = rowIndex;
            this.ColumnIndex = columnIndex;
        }

        public object Data
        {
            get
            {
                return this.data;
            }
        }
        public object RowView
        {
            get
            {
                return this.rowView;
            }
        }
    }

}
