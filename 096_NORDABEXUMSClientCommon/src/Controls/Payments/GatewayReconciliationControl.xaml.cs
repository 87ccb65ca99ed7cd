/*
 * Shows gateway reconciliation transactions in a grid and colours each row by its reconcile
 * status. The constructor loads the markup, creates the column set, subscribes ApplyRowFormatting
 * to the grid's CellFormatting event, sets weekday-date-time formats on the fromDate and toDate
 * pickers and then builds the five row styles. BuildCellStyles fills the style fields that
 * ApplyRowFormatting later assigns to rows by reference, so the two share those fields and the
 * styles must exist before rows are formatted. GatewayReconciliationColumns declares the columns,
 * each filled through its DataPropertyName from a property of the bound item.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Presentation.Common;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.Shared.Models.Payments;
using System.Globalization;

#endregion

namespace NORDABEX.UMS.Client.Common.Controls.Payments
{
    public partial class GatewayReconciliationControl : NordabexUserControl
    {
        /// <summary>
        /// Column set created once in the constructor; the setter is private, so callers can read
        /// the columns but cannot replace the set.
        /// </summary>
        public GatewayReconciliationColumns GridColumns { get; private set; }

        #region Fields

        /// <summary>
        /// Row background styles shared by every row of a given status; ApplyRowFormatting compares
        /// rows to them by reference, so each must stay the same instance once BuildCellStyles has
        /// created it.
        /// </summary>
        private DataGridViewCellStyle _Red;
        private DataGridViewCellStyle _Yellow;
        private DataGridViewCellStyle _Plum;
        private DataGridViewCellStyle _Grey;
        private DataGridViewCellStyle _Orange;

        #endregion

        #region GatewayReconciliationColumns class

        /// <summary>
        /// Declares the grid's columns as readonly fields, with new column instances for each
        /// GatewayReconciliationColumns object; HeaderText is what users see and DataPropertyName
        /// names the bound item's property that fills the cell.
        /// </summary>
        public class GatewayReconciliationColumns : DataGridViewColumns
        {
            #region Columns

            #region TransactionDate

            /// <summary>
            /// Headed Transaction Date but filled from DateCreated, so the header and the bound
            /// property name differ.
            /// </summary>
            public readonly DataGridViewTextBoxColumn TransactionDate = new DataGridViewTextBoxColumn
                                                                        {
                                                                            HeaderText = "Transaction Date",
                                                                            DataPropertyName = "DateCreated",
                                                                            ReadOnly = true
                                                                        };

            #endregion

            #region TransactionID

            public readonly DataGridViewTextBoxColumn TransactionID = new DataGridViewTextBoxColumn
                                                                        {
                                                                            HeaderText = "TransactionID",
                                                                            DataPropertyName = "TransactionID",
                                                                            ReadOnly = true
                                                                        };

            #endregion

            #region AuthCode

            public readonly DataGridViewTextBoxColumn AuthCode = new DataGridViewTextBoxColumn
                                                                        {
                                                                            HeaderText = "AuthCode",
                                                                            DataPropertyName = "AuthCode",
                                                                            ReadOnly = true
                                                                        };

            #endregion

            #region Result

            public readonly DataGridViewTextBoxColumn Result = new DataGridViewTextBoxColumn
                                                                        {
                                                                            HeaderText = "Result",
                                                                            DataPropertyName = "Result",
                                                                            ReadOnly = true
                                                                        };

            #endregion

            #region AccountNumber

            public readonly DataGridViewTextBoxColumn AccountNumber = new DataGridViewTextBoxColumn
                                                                      {
                                                                          HeaderText = "Account",
                                                                          DataPropertyName = "UMSAccountNo",
                                                                          ReadOnly = true
                                                                      };

            #endregion

            #region Name

            public readonly DataGridViewTextBoxColumn Name = new DataGridViewTextBoxColumn
                                                             {
                                                                 HeaderText = "Name",
                                                                 DataPropertyName = "name",
                                                                 ReadOnly = true
                                                             };

            #endregion

            #region Last 4

            public readonly DataGridViewTextBoxColumn Last4 = new DataGridViewTextBoxColumn
                                                              {
                                                                  HeaderText = "Last 4",
                                                                  DataPropertyName = "last4",
                                                                  ReadOnly = true
                                                              };

            #endregion

            #region Amount

            /// <summary>
            /// The c2 format renders the amount as currency with two decimals in the current
            /// culture, for example 12.5 as $12.50 under en-US, and the Automatic sort mode lets a
            /// header click sort by amount.
            /// </summary>
            public readonly DataGridViewCurrencyColumn AuthorizedAmount = new DataGridViewCurrencyColumn
                                                                          {
                                                                              HeaderText = "Amount",
                                                                              DataPropertyName = "AuthorizedAmount",
                                                                              ReadOnly = true,
                                                                              DefaultCellStyle = {Format = "c2"},
                                                                              SortMode = DataGridViewColumnSortMode.Automatic
                                                                          };

            #endregion

            #region TranType

            public readonly DataGridViewTextBoxColumn TranType = new DataGridViewTextBoxColumn
                                                              {
                                                                  HeaderText = "Trans Type",
                                                                  DataPropertyName = "TransactionType",
                                                                  ReadOnly = true
                                                              };

            #endregion

            #region Status

            /// <summary>
            /// Filled from ReconcileStatus, the same value ApplyRowFormatting reads to pick a row
            /// colour.
            /// </summary>
            public readonly DataGridViewTextBoxColumn ReconcileStatus = new DataGridViewTextBoxColumn
                                                             {
                                                                 HeaderText = "Status",
                                                                 DataPropertyName = "ReconcileStatus",
                                                                 ReadOnly = true
                                                             };

            #endregion

            #region ImageColumn

            /// <summary>
            /// Image column created with default settings only: no header text and no
            /// DataPropertyName.
            /// </summary>
            public readonly DataGridViewImageColumn ImageColumn = new DataGridViewImageColumn();

            #endregion

            #region Info

            public readonly DataGridViewTextBoxColumn Info = new DataGridViewTextBoxColumn
                                                             {
                                                                 HeaderText = "Info",
                                                                 DataPropertyName = "Info",
                                                                 ReadOnly = true
                                                             };

            #endregion

            #region BatchID

            /// <summary>
            /// Gateway batch identifier and date shown as they come from GatewayBatchID and
            /// GatewayBatchDate, read-only like every column here.
            /// </summary>
            public readonly DataGridViewTextBoxColumn BatchID = new DataGridViewTextBoxColumn
                                                             {
                                                                 HeaderText = "Gateway Batch ID",
                                                                 DataPropertyName = "GatewayBatchID",
                                                                 ReadOnly = true
                                                             };

            #endregion
            #region BatchDate

            public readonly DataGridViewTextBoxColumn BatchDate = new DataGridViewTextBoxColumn
                                                             {
                                                                 HeaderText = "Gateway Batch Date",
                                                                 DataPropertyName = "GatewayBatchDate",
                                                                 ReadOnly = true
                                                             };

            #endregion

            

            #endregion
        }

        #endregion

        #region ApplyRowFormatting()

        /// <summary>
        /// CellFormatting handler that colours the whole row of the cell being formatted according
        /// to its ReconcileStatus. It runs for each formatted cell, so a row is visited once per
        /// cell; the ReferenceEquals guards make repeat visits skip reassignment. Statuses map as:
        /// UMS Only to yellow, Gateway Only and REFUNDED IN GATEWAY to salmon, DECLINED/RETURNED to
        /// plum, REFUNDED to grey and DISPUTED to orange. Matching is exact and case-sensitive, so
        /// a status of Refunded or any other text leaves the row's current style unchanged.
        /// </summary>
        private void ApplyRowFormatting(object sender, DataGridViewCellFormattingRoutedEventArgs e)
        {
            // The row is looked up on the inner DataGridView that transactionsDataGrid wraps,
            // using the event's row index.
            var currRow = transactionsDataGrid.DataGridView.Rows[e.RowIndex];

            // Rows bound to anything other than a GatewayTransaction, or to nothing, are left
            // unformatted.
            if (currRow.DataBoundItem is GatewayTransaction)
            {
                var gwt = currRow.DataBoundItem as GatewayTransaction;
                
                // When a row already holds the matching style the guard fails and control falls to
                // the later checks; the statuses are distinct strings, so none of them match and
                // the method ends without change.
                if (gwt.ReconcileStatus == "UMS Only" && !ReferenceEquals(currRow.DefaultCellStyle, _Yellow))
                {
                    currRow.DefaultCellStyle = _Yellow;
                    return;
                }
                 
                // Both Gateway Only and REFUNDED IN GATEWAY get the salmon style, so the two look
                // the same in the grid.
                if ((gwt.ReconcileStatus == "Gateway Only" || gwt.ReconcileStatus == "REFUNDED IN GATEWAY") && !ReferenceEquals(currRow.DefaultCellStyle, _Red))
                {
                    currRow.DefaultCellStyle = _Red;
                    return;
                }

                if (gwt.ReconcileStatus == "DECLINED/RETURNED" && !ReferenceEquals(currRow.DefaultCellStyle, _Plum))
                {
                    currRow.DefaultCellStyle = _Plum;
                    return;
                }

                if (gwt.ReconcileStatus == "REFUNDED" && !ReferenceEquals(currRow.DefaultCellStyle, _Grey))
                {
                    currRow.DefaultCellStyle = _Grey;
                    return;
                }

                if (gwt.ReconcileStatus == "DISPUTED" && !ReferenceEquals(currRow.DefaultCellStyle, _Orange))
                {
                    currRow.DefaultCellStyle = _Orange;
                    return;
                }
            }
        }

        #endregion

        #region BuildCellStyles()

        /// <summary>
        /// Builds the five status styles as copies of the grid's default cell style, so each keeps
        /// its font, alignment and format and differs only in background. Each clone is taken from
        /// the previous style and then gets a new BackColor, e.g. _Red starts as a copy of _Yellow
        /// and only its colour changes to Salmon. Being copies, the styles do not follow later
        /// changes to the grid's default style.
        /// </summary>
        private void BuildCellStyles()
        {
            _Yellow = transactionsDataGrid.DataGridView.DefaultCellStyle.Clone();
            _Yellow.BackColor = Color.LightGoldenrodYellow;
            _Red = _Yellow.Clone();
            _Red.BackColor = Color.Salmon;
            _Plum = _Red.Clone();
            _Plum.BackColor = Color.Plum;
            _Grey = _Plum.Clone();
            _Grey.BackColor = Color.LightGray;
            _Orange = _Grey.Clone();
            _Orange.BackColor = Color.Orange;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because every later step uses controls it creates:
        /// transactionsDataGrid, fromDate and toDate.
        /// </summary>
        public GatewayReconciliationControl()
        {
            InitializeComponent();
            GridColumns = new GatewayReconciliationColumns();


            // The handler is attached before BuildCellStyles runs; it relies on the style fields,
            // which are filled at the end of this constructor.
            transactionsDataGrid.CellFormatting += ApplyRowFormatting;

            // Prefixes the current culture's short date pattern with the full weekday name and
            // appends a two-digit 12-hour time with an AM/PM designator; under en-US this gives
            // dddd, M/d/yyyy hh:mm tt, showing the weekday, then the date, then a time such as
            // 02:30 PM. The culture is read once here, so a later culture change does not alter
            // either format.
            fromDate.CustomFormat = "dddd, " + CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " hh:mm tt";
            toDate.CustomFormat = "dddd, " + CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " hh:mm tt";
            BuildCellStyles();
        }

        #endregion
    }
}
