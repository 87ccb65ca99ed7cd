/*
 * Serial-number grid column that checks each committed value and records any problem as a column
 * error on the data row instead of rejecting the edit. Edit stamps the row's ItemNo with its
 * one-based grid number, and Commit uses that ItemNo to leave the row itself out when it searches
 * the table for the same value. When the table has no match, the CheckSerialNoForDuplicate event
 * lets a subscriber report a duplicate through its ref flag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;


namespace NORDABEX.UMS.Client.Forms.Inventory
{
    public class SerialNoColumn : DataGridStringColumn
    {
        #region Constructors

        public SerialNoColumn() : base()
        {
            // By default null cells show as empty, and both blank and duplicate values are
            // flagged.
            this.NullText = string.Empty;
            this.AllowBlanks = false;
            this.AllowDuplicates = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Must be overridden in the derived class.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="rowNum"></param>
        /// <param name="bounds"></param>
        /// <param name="readOnly"></param>
        /// <param name="instantText"></param>
        /// <param name="cellIsVisible"></param>
        protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            DataRowView drv = source.Current as DataRowView;
            // Writes the one-based row number into the current row's ItemNo, so grid row 0 gets
            // ItemNo 1.
            drv.Row["ItemNo"] = rowNum + 1;

            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
        }

        /// <summary>
        /// Abstract method that commits the value currently being edited to the underlying data. 
        /// Must be overridden in the derived class.
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="rowNum"></param>
        /// <returns>Returns a Boolean indicating whether the operation was successful.</returns>
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            bool cm = base.Commit(dataSource, rowNum);

            // Validation runs only when the committed row is the current one; otherwise the base
            // result is returned as is.
            if (dataSource.Position != rowNum)
            {
                return cm;
            }

            DataRowView drv = dataSource.Current as DataRowView;
            if (drv == null)
            {
                return cm;
            }

            // Clears any earlier error, so a corrected value loses its old message.
            drv.Row.SetColumnError(this.MappingName, string.Empty);

            if (!cm)
            {
                return cm;
            }

            // A value counts as blank when it is DBNull or only whitespace.
            if ((drv[this.MappingName] is System.DBNull) || (drv[this.MappingName].ToString().Trim().Length == 0))
            {
                if (this.AllowBlanks)
                {
                    return cm;
                }

                drv.Row.SetColumnError(this.MappingName, 
                    string.Format(Globalization.GetMessage(ClientExceptionName.NonBlankRequiredForSerialNumber), this.HeaderText));
                return cm;
            }

            if (this.AllowDuplicates)
            {
                return cm;
            }

            bool found = false;
            // Single quotes are doubled for the filter expression, so O'Neil is searched as
            // O''Neil.
            if (drv.Row.Table.Select(string.Format("{0}='{1}' AND ItemNo <> {2}", this.MappingName, drv[this.MappingName].ToString().Replace("'", "''"), drv["ItemNo"])).Length > 0)
            {
                found = true;
            }

            if(!found)
            {
                if(this.CheckSerialNoForDuplicate != null)
                    this.CheckSerialNoForDuplicate(drv[this.MappingName].ToString(), ref found);
            }

            // Every branch returns the base result, so a flagged value stays committed.
            if (found)
            {
                drv.Row.SetColumnError(this.MappingName, 
                    string.Format(Globalization.GetMessage(ClientExceptionName.DuplicateSerialNumber), this.HeaderText, drv[this.MappingName].ToString().Trim()));
                return cm;
            }
            else
            {
                return cm;
            }
        }

        #endregion

        #region Public Events

        public event CheckSerialNoForDuplicateHandler CheckSerialNoForDuplicate;
        public virtual bool AllowBlanks { get; set; }
        public virtual bool AllowDuplicates { get; set; }

        #endregion
    }
}
