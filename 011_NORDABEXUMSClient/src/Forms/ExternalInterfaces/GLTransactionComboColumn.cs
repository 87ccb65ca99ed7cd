using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Forms.ExternalInterfaces
{
    /// <summary>
    /// Summary description for GLTransactionComboColumn.
    /// </summary>
    public class GLTransactionComboColumn : DataGridComboBoxColumn
    {
        private Container components;
        private string strGLAccountType = string.Empty;
        private DataTable dtbSource = null;

        public string GLAccountType
        {
            get
            {
                return strGLAccountType;
            }
            set
            {
                strGLAccountType = value;
            }
        }


        /// <summary>
        /// The table given here is the one filtered in Edit; with the parameterless constructor it
        /// stays null and Edit throws when it sets the filter.
        /// </summary>
        public GLTransactionComboColumn(DataTable source)
        {
            InitializeComponent();
            this.dtbSource = source;
           
        }


        public GLTransactionComboColumn() 
        {
            InitializeComponent();            
            
        }


        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new Container();
        }


        /// <summary>
        /// Raises the Edit event to putin the desired cell into edit mode.
        /// </summary>
        /// <param name="source">The <see cref="CurrencyManager"/> for the current data source for the <see cref="DataGrid" />.</param>
        /// <param name="rowNum">The zero-based index number of the row in the <see cref="DataGridTableStyle" /> that you want to edit.</param>
        /// <param name="cellIsVisible">Determines whether the cell is visible in the DataGrid.</param>
        /// <param name="bounds">The <see cref="Rectangle" /> that defines the boundaries of the column.</param>
        /// <param name="instantText">The text to put into the edited cell, or null to use the existing text. </param>
        /// <param name="readOnly">true to specify that the cell is read-only, otherwise false.</param>
        protected override void Edit(CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            
            // The cast assumes the current item is a DataRowView whose GLAccountID is a non-null
            // int; a DBNull there throws before the filter is set.
            int intCurrentID = (int)((DataRowView)source.Current)["GLAccountID"];
            // Inactive accounts stay hidden from the list, but the row's own account is kept even
            // if inactive, so an existing assignment still shows and is not lost on edit. The
            // filter is rebuilt on each edit because it depends on the current row.
            this.dtbSource.DefaultView.RowFilter = "IsActive = 1 OR GLAccountID = " + intCurrentID.ToString();

            base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);




        }

        /// <summary>
        /// Updates the value of the cell in the supplied row.
        /// </summary>
        /// <param name="source">The <see cref="CurrencyManager"/> for the current data source for the <see cref="DataGrid"/>.</param>
        /// <param name="rowNum">The zero-bases index number of the row to update.</param>
        /// <param name="value">The new cell value.</param>
        protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
        {
            // The base stores the selected value first; the account number is then copied into the
            // row's GLAccountNo column so the two stay in step.
            base.SetColumnValueAtRow(source, rowNum, value);

            // A cleared selection leaves GLAccountNo as it was.
            if (value != DBNull.Value)
            {
                // The account number is written to the current row, not to rowNum, so the two must
                // refer to the same row.
                if (source.Current is DataRowView)
                {
                   
                    ((DataRowView)source.Current)["GLAccountNo"] = value;
                }
            }
        }
    }
}
