using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace NORDABEX.UMS.FWK.UI.DataGridColumnStyles
{
    /// <summary>
    /// create new class for data grid percentage column style
    /// Provides support for customized column table styles for percentage values.
    /// </summary>
    public class DataGridPercentageColumn : DataGridTextBoxColumn
    {
        private HorizontalAlignment halTextAlign;
        private StringFormat stfFormat;
        private string strPer;
        private int intMaxLength;

        /// <summary>
        /// Initializes a new instance of the DataGridPercentageColumn class.
        /// </summary>
        public DataGridPercentageColumn() : base()
        {
            Alignment = HorizontalAlignment.Center;
            halTextAlign = HorizontalAlignment.Right;

            stfFormat = new StringFormat();
            stfFormat.Alignment = StringAlignment.Far;
            // The culture's percent sign is read once, so a later culture change leaves the old
            // symbol in use.
            strPer = CultureInfo.CurrentCulture.NumberFormat.PercentSymbol;

            intMaxLength = TextBox.MaxLength;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (stfFormat != null)
                {
                    stfFormat.Dispose();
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
            try
            {
                // Strips the symbol before parsing, so "12.5%" stores 12.5. Text that does not
                // parse is passed to the base as it is.
                value = float.Parse(value.ToString().Replace(strPer, ""), NumberStyles.Float, CultureInfo.CurrentCulture);
            }
            catch { }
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
                    float n = float.Parse(value.ToString());
                    // The stored number is shown as is, not multiplied by 100: 12.5 with "n" shows
                    // "12.50%" in a two-decimal culture.
                    value = n.ToString(string.IsNullOrEmpty(Format) ? "n" : Format) + strPer;
                }
                catch { }
                return value;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Draws the DataGridTableStyle DataGridColumnStyle.NullText
        /// value into the specified Graphics at the specified System.Drawing.Rectangle
        /// with the specified System.Drawing.Brush and System.Drawing.Font.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
            Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);

            string strDisplayValue = GetColumnValueAtRow(source, rowNum).ToString();

            RectangleF stfLayout = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);
            stfLayout.Inflate(0, -1);

            g.DrawString(strDisplayValue, TextBox.Font, foreBrush, stfLayout, stfFormat);
        }

        /// <summary>
        /// Prepares the cell for editing a value.
        /// </summary>
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

            TextBox.TextAlign = halTextAlign;
            // The length limit is set again on every edit because the base edit may reset the
            // shared TextBox.
            TextBox.MaxLength = intMaxLength;
        }

        /// <summary>
        /// Gets or sets the grid columns text alignment.
        /// </summary>
        public new HorizontalAlignment DataAlignment
        {
            get
            {
                return halTextAlign;
            }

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
    }
}
