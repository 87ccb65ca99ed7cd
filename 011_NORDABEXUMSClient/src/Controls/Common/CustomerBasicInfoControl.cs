/*
 * Shows an account summary as a status label above a five-row grid (balance, past due or shutoff,
 * last billed, due date, last payment), which is bound to CustomerBasicInfo items.
 * PopulateUtilityInfo fetches account data through RemoteObjects and ICustomerUtils and writes
 * formatted text into those items, which refresh the grid through their change notifications. It
 * also sets six status properties, and each one raises its own Changed event only when its value
 * actually changes. ClearAccountInfo blanks the displayed text and resets part of that state. The
 * status label is kept bold and one point larger than the control's font.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Label;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;

using static NORDABEX.UMS.SDK.Common.Utils.Extensions.Events;

namespace NORDABEX.UMS.Client.Controls.Common
{
    public class CustomerBasicInfoControl : NordabexUserControl
    {
        #region Constants

        /// <summary>
        /// Flag text placed beside an amount when the account data reports unposted transactions or
        /// an unposted last payment.
        /// </summary>
        private const string UNPOSTED_TEXT = "U";

        #endregion

        #region Controls

        private IContainer components;
        private NordabexLabel lblAccStatus;

        #endregion

        #region Control definitions

        /// <summary>
        /// Row items bound to the grid; setting their properties updates the visible cells without
        /// rebinding.
        /// </summary>
        private CustomerBasicInfo _balance;
        private CustomerBasicInfo _pastDueShutoff;
        private CustomerBasicInfo _lastBilled;
        private CustomerBasicInfo _dueDate;
        private CustomerBasicInfo _lastPayment;

        #endregion

        #region Private fields

        private ControlEnumerations.UtilityStatus _UtilityStatus;

        private decimal _AccountBalance;

        private bool _IsBudgetBill;
        private bool _IsPastDue;
        private bool _IsOnShutoff;
        private bool _OnArrangement;
        private readonly DateTime defaultDate = new DateTime(1900, 1, 1);

        #endregion

        // Dynamic data containers.
        private BasicInfoGrid _grid;
        /// <summary>
        /// Table whose first row (15%) holds the status label and whose second row (85%) holds the
        /// grid.
        /// </summary>
        private FWK.UI.Panel.NordabexTableLayoutPanel _mainPanel;

        #region Properties

        /// <summary>
        /// Like the five properties below, it has a private setter that returns early on an equal
        /// value, so its Changed event fires only on a real change; repeated populates with the
        /// same data raise nothing.
        /// </summary>
        public ControlEnumerations.UtilityStatus UtilityStatus
        {
            get { return _UtilityStatus; }
            private set
            {
                if (_UtilityStatus == value) { return; }

                _UtilityStatus = value;

                this.RaiseEvent(UtilityStatusChanged);
            }
        }

        public decimal AccountBalance
        {
            get { return _AccountBalance; }
            private set
            {
                if (_AccountBalance == value) { return; }

                _AccountBalance = value;

                this.RaiseEvent(AccountBalanceChanged);
            }
        }

        public bool IsBudgetBill
        {
            get { return _IsBudgetBill; }
            private set
            {
                if (_IsBudgetBill == value) { return; }

                _IsBudgetBill = value;

                this.RaiseEvent(IsBudgetBillChanged);
            }
        }

        public bool IsPastDue
        {
            get { return _IsPastDue; }
            private set
            {
                if (_IsPastDue == value) { return; }

                _IsPastDue = value;

                this.RaiseEvent(IsPastDueChanged);
            }
        }

        public bool IsOnShutoff
        {
            get { return _IsOnShutoff; }
            private set
            {
                if (_IsOnShutoff == value) { return; }

                _IsOnShutoff = value;

                this.RaiseEvent(IsOnShutoffChanged);
            }
        }

        public bool OnArrangement
        {
            get { return _OnArrangement; }
            private set
            {
                if (_OnArrangement == value) { return; }

                _OnArrangement = value;

                this.RaiseEvent(OnArrangementChanged);
            }
        }

        #endregion

        #region Events
        public event EventHandler UtilityStatusChanged;

        public event EventHandler AccountBalanceChanged;

        public event EventHandler IsBudgetBillChanged;

        public event EventHandler IsPastDueChanged;

        public event EventHandler IsOnShutoffChanged;

        public event EventHandler OnArrangementChanged;

        #endregion

        public CustomerBasicInfoControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because SetBoldLabelFont does nothing while
            // lblAccStatus is still null.
            SetBoldLabelFont();
        }

        /// <summary>
        /// Builds the control tree by hand: four grid columns bound by DataPropertyName to the
        /// CustomerBasicInfo properties, five items supplied through a BindingList in display
        /// order, and a two-row table holding the label and the grid. Layout is suspended on the
        /// grid, the table and the control during setup and resumed without forcing a layout.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();

            // Initialize non-grid controls.
            lblAccStatus = new NordabexLabel(components);

            // Initialize grid.
            _grid = new BasicInfoGrid();

            // Initialize main panel.
            _mainPanel = ACPResizeUtils.CreateTable("CustomerBasicInfoControlMainPanel");

            // Initialize Basic info items.
            _balance = new CustomerBasicInfo() { Label = "Balance:" };
            _pastDueShutoff = new CustomerBasicInfo() { Label = "Past due:" };
            _lastBilled = new CustomerBasicInfo() { Label = "Last billed:" };
            _dueDate = new CustomerBasicInfo() { Label = "Due date:" };
            _lastPayment = new CustomerBasicInfo() { Label = "Last pmnt:" };

            _grid.SuspendLayout();
            _mainPanel.SuspendLayout();
            SuspendLayout();

            // lblAccStatus.
            lblAccStatus.IsLabelFromResource = false;
            lblAccStatus.IsValueFromResource = false;
            lblAccStatus.Location = new Point(0, 4);
            lblAccStatus.Margin = new Padding(0);
            lblAccStatus.Name = "lblAccStatus";
            lblAccStatus.Size = new Size(212, 21);
            lblAccStatus.TabIndex = 0;
            lblAccStatus.Text = "CURRENT";
            lblAccStatus.AutoSize = true;
            lblAccStatus.Dock = DockStyle.None;
            lblAccStatus.Anchor = AnchorStyles.None;
            lblAccStatus.TextAlign = ContentAlignment.MiddleCenter;

            // grid.

            _grid.Columns.AddRange(new DataGridViewColumn[]
            {
                new DataGridViewTextBoxColumn()
                {
                    DataPropertyName = "Label",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                    DefaultCellStyle = new DataGridViewCellStyle()
                    {
                        Alignment = DataGridViewContentAlignment.MiddleLeft,
                    },
                },
                new DataGridViewTextBoxColumn()
                {
                    DataPropertyName = "Value1",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                   DefaultCellStyle = new DataGridViewCellStyle()
                   {
                       Alignment = DataGridViewContentAlignment.MiddleCenter,
                   },
                },
                new DataGridViewTextBoxColumn()
                {
                    DataPropertyName = "Flag",
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                   DefaultCellStyle = new DataGridViewCellStyle()
                   {
                       Alignment = DataGridViewContentAlignment.MiddleCenter,
                   },
                },
                new DataGridViewTextBoxColumn()
                {
                    DataPropertyName = "Value2",
                    FillWeight = 100,
                   DefaultCellStyle = new DataGridViewCellStyle()
                   {
                       Alignment = DataGridViewContentAlignment.MiddleRight,
                   },
                },
            });
            _grid.Rows.Add(5);
            _grid.BackgroundColor = _grid.DefaultCellStyle.BackColor;
            _grid.DataSource = new BindingList<CustomerBasicInfo>() { _balance, _pastDueShutoff, _lastBilled, _dueDate, _lastPayment };

            // mainPanel.
            _mainPanel.AddRowStyles(15f, 85f);
            _mainPanel.AddColumnStyles(1);
            _mainPanel.Controls.AddRange(new Control[]
            {
                lblAccStatus,
                _grid,
            });

            Controls.Add(_mainPanel);
            Name = "CustomerBasicInfoControl";
            _grid.ResumeLayout(false);
            _mainPanel.ResumeLayout(false);
            ResumeLayout(false);
        }


        /// <summary>
        /// Populates the customer basic information to the Customer Basic Info control.
        /// </summary>
        /// <param name="customerID">The Customer identifier.</param>
        /// <param name="locationID">The Location identifier.</param>
        internal void PopulateUtilityInfo(int customerID, int locationID)
        {
            // Cleared before the lookup so a flag from a previously shown account does not stay;
            // the other fields are written only when a row comes back, so a null or empty result
            // leaves them unchanged.
            _pastDueShutoff.Flag = string.Empty;

            // Only the first row of the returned table is read below.
            DataTable objDataTable = RemoteObjects.Invoke((ICustomerUtils objCustUtils) => { return objCustUtils.GetAccountInfo(customerID, locationID); });

            if ((objDataTable != null) && (objDataTable.Rows.Count > 0))
            {
                //Populate flds
                _pastDueShutoff.Value2 = (objDataTable.Rows[0]["PastDue"] != DBNull.Value) ? AsCurrencyString(objDataTable.Rows[0]["PastDue"]) : string.Empty;

                if (objDataTable.Rows[0]["UtilityStatus"] != DBNull.Value)
                {
                    // The past-due, shutoff and arrangement suffixes below are appended to this
                    // text; when the column is DBNull the label keeps the text it already had.
                    lblAccStatus.Text = Convert.ToString(objDataTable.Rows[0]["UtilityStatus"]);
                }

                if (objDataTable.Rows[0]["UtilityStatusID"] != DBNull.Value)
                {
                    // The stored numeric ID is cast directly to the enum, so a value of 2 becomes
                    // the member whose value is 2.
                    UtilityStatus = (ControlEnumerations.UtilityStatus)Convert.ToInt16(objDataTable.Rows[0]["UtilityStatusID"]);
                }

                IsOnShutoff = (objDataTable.Rows[0]["IsOnShutoff"] != DBNull.Value) ? Convert.ToBoolean(objDataTable.Rows[0]["IsOnShutoff"]) : false;
                // Past due means a PastDue amount greater than zero; zero, negative and DBNull all
                // count as not past due.
                IsPastDue = (objDataTable.Rows[0]["PastDue"] != DBNull.Value) ? (Convert.ToDecimal(objDataTable.Rows[0]["PastDue"]) > 0.0m) : false;

                // Chooses the past-due row caption and status suffix: on shutoff the resource
                // strings are used, otherwise "Past due:" and " - Past Due". For example, status
                // "ACTIVE" with PastDue 12.50 and no shutoff shows "ACTIVE - Past Due".
                if (IsPastDue)
                {
                    if (IsOnShutoff)
                    {
                        _pastDueShutoff.Label = ControlEnumerations.StringResource(ControlEnumerations.Message.lblShutoff);
                        lblAccStatus.Text = lblAccStatus.Text + ControlEnumerations.StringResource(ControlEnumerations.Message.lblShutoff2);
                    }
                    else
                    {
                        _pastDueShutoff.Label = "Past due:";
                        lblAccStatus.Text = lblAccStatus.Text + " - Past Due";
                    }

                    _pastDueShutoff.Value2 = AsCurrencyString(objDataTable.Rows[0]["PastDue"]);
                }

                // The past-due flag was cleared at the start, so no else branch is needed here.
                if (Convert.ToBoolean(objDataTable.Rows[0]["HasUnpostedTransInPastDue"]))
                {
                    _pastDueShutoff.Flag = UNPOSTED_TEXT;
                }

                // The arrangement suffix and OnArrangement = true require both the
                // payment-arrangement setting and a column value of exactly 1; any other case sets
                // OnArrangement to false.
                if (NORDABEXInit.IsPaymentArrangementEnabled && Convert.ToInt16(objDataTable.Rows[0]["OnArrangement"]) == 1)
                {
                    lblAccStatus.Text = lblAccStatus.Text + " - On Arr.";
                    OnArrangement = true;
                }
                else
                {
                    OnArrangement = false; ;
                }

                // The grid shows the balance as culture-formatted currency, while AccountBalance
                // keeps the raw decimal for event listeners.
                _balance.Value2 = AsCurrencyString(objDataTable.Rows[0]["Balance"]);
                AccountBalance = Convert.ToDecimal(objDataTable.Rows[0]["Balance"].ToString());

                if (Convert.ToBoolean(objDataTable.Rows[0]["HasUnpostedTrans"]))
                {
                    _balance.Flag = UNPOSTED_TEXT;
                }
                else
                {
                    _balance.Flag = string.Empty;
                }

                if (objDataTable.Rows[0]["LastBilledDate"] != DBNull.Value)
                {
                    _lastBilled.Value1 = Convert.ToDateTime(objDataTable.Rows[0]["LastBilledDate"]).ToShortDateString();
                }
                else
                {
                    _lastBilled.Value1 = string.Empty;
                }

                _lastBilled.Value2 = AsCurrencyString(objDataTable.Rows[0]["LastBilledAmount"]);

                if (objDataTable.Rows[0]["DueDate"] != DBNull.Value)
                {
                    _dueDate.Value1 = Convert.ToDateTime(objDataTable.Rows[0]["DueDate"]).ToShortDateString();
                }
                else
                {
                    _dueDate.Value1 = string.Empty;
                }

                // A grace date fills the right cell and sets flag "G"; without a grace date both
                // cells are cleared.
                if (objDataTable.Rows[0]["GraceDate"] != DBNull.Value)
                {
                    _dueDate.Value2 = Convert.ToDateTime(objDataTable.Rows[0]["GraceDate"]).ToShortDateString();
                    _dueDate.Flag = "G";
                }
                else
                {
                    _dueDate.Value2 = string.Empty;
                    _dueDate.Flag = string.Empty;
                }

                _lastPayment.Value2 = AsCurrencyString(objDataTable.Rows[0]["LastPaymentAmount"]);
                if (objDataTable.Rows[0]["LastPaymentDate"] != DBNull.Value)
                {
                    _lastPayment.Value1 = Convert.ToDateTime(objDataTable.Rows[0]["LastPaymentDate"]).ToShortDateString();
                }
                else
                {
                    _lastPayment.Value1 = string.Empty;
                }

                // The unposted flag appears only when the posted indicator is present and false
                // and the last payment amount is non-zero; for example, posted = false with amount
                // 0 shows no flag.
                if (objDataTable.Rows[0]["IsLastPaymentPosted"] != DBNull.Value)
                {
                    if (Convert.ToBoolean(objDataTable.Rows[0]["IsLastPaymentPosted"]) || Convert.ToDecimal(objDataTable.Rows[0]["LastPaymentAmount"]) == 0)
                    {
                        _lastPayment.Flag = string.Empty;
                    }
                    else
                    {
                        _lastPayment.Flag = UNPOSTED_TEXT;
                    }
                }
                else
                {
                    _lastPayment.Flag = string.Empty;
                }

                if (objDataTable.Rows[0]["IsBudgetBill"] != DBNull.Value)
                {
                    IsBudgetBill = Convert.ToBoolean(objDataTable.Rows[0]["IsBudgetBill"]);
                }
                else
                {
                    IsBudgetBill = false;
                }
            }
        }

        /// <summary>
        /// Clears the Customer Basic Information.
        /// </summary>
        internal void ClearAccountInfo()
        {
            // Resets the texts, flags, UtilityStatus, AccountBalance and IsBudgetBill; IsPastDue,
            // IsOnShutoff, OnArrangement and the row captions keep their current values.
            lblAccStatus.Text = string.Empty;
            _balance.Value2 = string.Empty;

            _pastDueShutoff.Value2 = string.Empty;

            _balance.Flag = string.Empty;

            _lastBilled.Value2 = string.Empty;
            _lastBilled.Value1 = string.Empty;
            _dueDate.Value1 = string.Empty;
            _lastPayment.Value2 = string.Empty;
            _lastPayment.Value1 = string.Empty;
            _lastPayment.Flag = string.Empty;
            _dueDate.Value2 = string.Empty;
            _dueDate.Flag = string.Empty;

            _pastDueShutoff.Flag = string.Empty;
            _balance.Flag = string.Empty;
            // Assigned through the properties, so the matching Changed events fire whenever the
            // old values differ.
            UtilityStatus = ControlEnumerations.UtilityStatus.None;
            AccountBalance = 0.00m;
            IsBudgetBill = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // The base call comes first so that Font already holds the new value when the bold
            // font is built from it.
            base.OnFontChanged(e);
            SetBoldLabelFont();
        }

        /// <summary>
        /// Parses the value's string form as a decimal and formats it with "C" in the current
        /// culture; for example, 1234.5 becomes "$1,234.50" under en-US.
        /// </summary>
        private static string AsCurrencyString(object amount)
        {
            return decimal.Parse(amount.ToString()).ToString("C");
        }

        private void SetBoldLabelFont()
        {
            // The null check covers any font change that arrives before InitializeComponent has
            // created the label.
            if (lblAccStatus != null)
            {
                lblAccStatus.Font = new Font(Font.FontFamily, Font.Size + 1, FontStyle.Bold);
            }
        }
    }
}
