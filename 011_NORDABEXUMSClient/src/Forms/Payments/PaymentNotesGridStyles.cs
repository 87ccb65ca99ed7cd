/*
 * Three payment-notes grid column styles, for string, decimal and date/time cells, override Paint
 * to draw flagged rows on a red background. A row is flagged when HasChangeOut is true or
 * ReadException holds non-blank text; the string column also flags MessageID equal to 1. Each
 * check runs only when its column exists in the table, and the first matching check wins. Only the
 * background brush changes; the foreground brush is always passed through unchanged.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;

namespace NORDABEX.UMS.Client.Forms.Payments
{
    /// <summary>
    /// Summary description for PaymentNotesColumnStyle.
    /// </summary>
    public class PaymentNotesColumnStyle : NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridStringColumn
    {
        public PaymentNotesColumnStyle()
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // The current item only supplies the DataView; the flags are read from the row at
            // rowNum, so each painted row is coloured by its own values.
            if (source.Current is DataRowView drvSource)
            {
                // The column must hold non-null int values for this cast; a MessageID of 1 turns
                // the row red.
                if (drvSource.DataView.Table.Columns.Contains("MessageID") && (int)drvSource.DataView[rowNum]["MessageID"] == 1)
                {
                    base.Paint(g, bounds, source, rowNum, Brushes.Red, foreBrush, alignToRight);
                    return;
                }

                // HasChangeOut must hold non-null bool values for this cast.
                if (drvSource.DataView.Table.Columns.Contains("HasChangeOut") && (bool)drvSource.DataView[rowNum]["HasChangeOut"])
                {
                    base.Paint(g, bounds, source, rowNum, Brushes.Red, foreBrush, alignToRight);
                    return;
                }

                // Trimming means text such as " x " (length 1 after trimming) flags the row, while
                // all-space text does not; the column must hold non-null strings.
                if (drvSource.DataView.Table.Columns.Contains("ReadException") && ((string)drvSource.DataView[rowNum]["ReadException"]).Trim().Length > 0)
                {
                    base.Paint(g, bounds, source, rowNum, Brushes.Red, foreBrush, alignToRight);
                    return;
                }
            }

            // Unflagged rows, and any current item that is not a DataRowView, keep the grid's
            // normal background.
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }
    }

    /// <summary>
    /// Summary description for PaymentNotesDecimalColumnStyle.
    /// </summary>
    public class PaymentNotesDecimalColumnStyle : NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDecimalColumn
    {
        /// <summary>
        /// Same checks as the string column except MessageID, which is not tested here.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            if (source.Current is DataRowView drvSource)
            {
                if (drvSource.DataView.Table.Columns.Contains("HasChangeOut") && (bool)drvSource.DataView[rowNum]["HasChangeOut"])
                {
                    base.Paint(g, bounds, source, rowNum, Brushes.Red, foreBrush, alignToRight);
                    return;
                }

                if (drvSource.DataView.Table.Columns.Contains("ReadException") && ((string)drvSource.DataView[rowNum]["ReadException"]).Trim().Length > 0)
                {
                    base.Paint(g, bounds, source, rowNum, Brushes.Red, foreBrush, alignToRight);
                    return;
                }
            }

            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }
    }

    /// <summary>
    /// Summary description for PaymentNotesDateTimeColumnStyle.
    /// </summary>
    public class PaymentNotesDateTimeColumnStyle : NORDABEX.UMS.FWK.UI.DataGridColumnStyles.DataGridDateTimeColumn
    {
        /// <summary>
        /// Same HasChangeOut and ReadException checks as the decimal column, applied to date/time
        /// cells.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            if (source.Current is DataRowView drvSource)
            {
                if (drvSource.DataView.Table.Columns.Contains("HasChangeOut") && (bool)drvSource.DataView[rowNum]["HasChangeOut"])
                {
                    base.Paint(g, bounds, source, rowNum, Brushes.Red, foreBrush, alignToRight);
                    return;
                }
                
                if (drvSource.DataView.Table.Columns.Contains("ReadException") && ((string)drvSource.DataView[rowNum]["ReadException"]).Trim().Length > 0)
                {
                    base.Paint(g, bounds, source, rowNum, Brushes.Red, foreBrush, alignToRight);
                    return;
                }
            }

            // Unflagged rows keep the normal background brush.
            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
        }
    }
}
