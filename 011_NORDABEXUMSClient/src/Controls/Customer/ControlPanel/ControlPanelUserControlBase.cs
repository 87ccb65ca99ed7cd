/*
 * Provides a base for user controls that sit on tab pages inside a CustomerControlPanel and load
 * their data lazily. The host assigns the panel and two DataSets through internal setters. Each
 * setter detaches the old value, attaches the new one and then raises a change event. While a
 * panel is attached, the control listens to its customer, location and tab-selection events. When
 * this control's own ancestor tab page is selected, or customer info is populated while that tab
 * is current, LoadCustomerDataCore runs once, guarded by a flag that the lifecycle hooks reset.
 * Request events let the control ask its host for data, which comes back through the event args'
 * Value.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Forms.Customer;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using UtilityStatus = NORDABEX.UMS.FWK.UI.ControlEnumerations.UtilityStatus;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
using NORDABEX.UMS.FWK.UI.DataGrid;
using NORDABEX.UMS.FWK.UI.TabPage;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Skins;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    /// <summary>
    /// Most members are virtual hooks that either do nothing or only check for null, so derived tab
    /// controls supply the real behaviour by overriding them.
    /// </summary>
    public class ControlPanelUserControlBase : NordabexUserControl
    {
        #region Fields

        /// <summary>
        /// The panel that every identity property below reads from; while it is assigned, this
        /// control is subscribed to its events.
        /// </summary>
        private CustomerControlPanel _CustomerControlPanel;

        /// <summary>
        /// Set by the host; the base attach and detach hooks only check for null, so any wiring to
        /// the data belongs in overrides.
        /// </summary>
        private DataSet _CustomerData;
        private DataSet _ComboBoxesData;

        /// <summary>
        /// Becomes true only after LoadCustomerDataCore returns without throwing; ResetModes,
        /// OnPreLoad, OnFormLoad, OnClearClicked, OnBeforePopulateCustomerInfo and OnAfterSave set
        /// it back to false so the next trigger reloads.
        /// </summary>
        private bool _IsCustomerDataLazyLoaded;

        #endregion

        #region Events

        /// <summary>
        /// Handlers answer by setting Value on the args; RaiseRequestLimitOptions returns whatever
        /// Value holds after all handlers have run, or its initial value if there are none.
        /// </summary>
        public event EventHandler<RequestEventArgs<DataSet>> RequestLimitOptions;

        public event EventHandler<RequestSortByTableEventArgs> RequestSortByTable;

        /// <summary>
        /// Raised with a flag that is passed through unchanged to the handler in
        /// RequestOnLocationNumberLeaveEventArgs.
        /// </summary>
        public event EventHandler<RequestOnLocationNumberLeaveEventArgs> RequestOnLocationNumberLeave;

        /// <summary>
        /// Parameterless requests to the host, raised only through the protected Raise helpers
        /// further down.
        /// </summary>
        public event EventHandler RequestPopulateCustomerInfo;
        public event EventHandler RequestPopulateUtilityInfo;
        public event EventHandler RequestPopulateAccountLocationNotes;

        /// <summary>
        /// Raised by the matching property setters after the new value is attached, including when
        /// the new value is null.
        /// </summary>
        public event EventHandler CustomerControlPanelChanged;
        public event EventHandler CustomerDataChanged;
        public event EventHandler ComboBoxesDataChanged;

        #endregion

        #region Properties

        /// <summary>
        /// The setter runs in a fixed order: detach the old panel, store the new one, attach it,
        /// then notify. Detaching first ensures the old panel's events no longer reach this
        /// control.
        /// </summary>
        public CustomerControlPanel CustomerControlPanel
        {
            get { return this._CustomerControlPanel; }
            internal set
            {
                // Assigning the same instance again returns here, so handlers are not subscribed
                // twice and no change event is raised.
                if (ReferenceEquals(this._CustomerControlPanel, value)) return;

                if (this._CustomerControlPanel != null)
                    this.DetachCustomerControlPanel(this._CustomerControlPanel);

                this._CustomerControlPanel = value;

                if (this._CustomerControlPanel != null)
                    this.AttachCustomerControlPanel(this._CustomerControlPanel);

                // Listeners see the new panel already stored and subscribed when this event fires.
                this.OnCustomerControlPanelChanged();
            }
        }

        public DataSet CustomerData
        {
            get { return this._CustomerData; }
            internal set
            {
                // Same guard as for the panel: re-assigning the same DataSet causes no
                // detach/attach cycle and no CustomerDataChanged.
                if (ReferenceEquals(this._CustomerData, value)) return;

                if (this._CustomerData != null)
                    this.DetachCustomerData(this._CustomerData);

                this._CustomerData = value;

                if (this._CustomerData != null)
                    this.AttachCustomerData(this._CustomerData);

                this.OnCustomerDataChanged();
            }
        }

        public DataSet ComboBoxesData
        {
            get { return this._ComboBoxesData; }
            internal set
            {
                // Same guard and ordering as the other setters, applied to the combo box DataSet.
                if (ReferenceEquals(this._ComboBoxesData, value)) return;

                if (this._ComboBoxesData != null)
                    this.DetachComboBoxesData(this._ComboBoxesData);

                this._ComboBoxesData = value;

                if (this._ComboBoxesData != null)
                    this.AttachComboBoxesData(this._ComboBoxesData);

                this.OnComboBoxesDataChanged();
            }
        }

        /// <summary>
        /// Like the other identity properties below, this forwards to the panel and falls back to a
        /// default when no panel is assigned: 0, null, false or 0M.
        /// </summary>
        public Int32 CustomerID
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return 0;

                return CustomerControlPanel.CustomerID;
            }
        }

        public String AccountNumber
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return null;

                return CustomerControlPanel.AccountNumber;
            }
        }

        public Int32 CustomerMode
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return 0;

                return CustomerControlPanel.CustomerMode;
            }
        }

        public Int32 LocationID
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return 0;

                return CustomerControlPanel.LocationID;
            }
        }

        public String LocationNumber
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return null;

                return CustomerControlPanel.LocationNumber;
            }
        }

        public Int32 LocationMode
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return 0;

                return CustomerControlPanel.LocationMode;
            }
        }

        public UtilityStatus UtilityStatus
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                // The literal 0 converts implicitly to any enum, so this returns the UtilityStatus
                // member whose value is 0.
                if (CustomerControlPanel == null) return 0;

                return CustomerControlPanel.UtilityStatus;
            }
        }

        public Int32 UtilityStatusID
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return 0;

                return CustomerControlPanel.UtilityStatusID;
            }
        }

        public Decimal AccountBalance
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return 0M;

                return CustomerControlPanel.AccountBalance;
            }
        }

        public Boolean IsBudgetBill
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return false;

                return CustomerControlPanel.IsBudgetBill;
            }
        }

        public Boolean IsDirty
        {
            get
            {
                var CustomerControlPanel = this.CustomerControlPanel;
                if (CustomerControlPanel == null) return false;

                return CustomerControlPanel.IsDirty;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the customer data has been lazy loaded into the tab.
        /// </summary>
        public Boolean IsCustomerDataLazyLoaded
        {
            get { return this._IsCustomerDataLazyLoaded; }
            private set
            {
                // The equality check only skips a redundant write; setting this flag raises no
                // event.
                if (this._IsCustomerDataLazyLoaded == value) return;
                this._IsCustomerDataLazyLoaded = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Empty margin plus ACP padding lets the control line up with the panel's own layout.
        /// </summary>
        public ControlPanelUserControlBase()
        {
            // Adjust the size manager so we can mimic ACP sizing accurately.
            base.Margin = Padding.Empty;
            base.Padding = ACPSizeManager.ControlPadding;
            // With Inherit, scaling follows the parent container rather than this control's own
            // setting.
            base.AutoScaleMode = AutoScaleMode.Inherit;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Forwards the panel's event to a virtual hook so derived controls need not subscribe to
        /// the panel themselves.
        /// </summary>
        private void ControlPanel_CustomerIDChanged(Object sender, EventArgs e)
        {
            this.OnCustomerIDChanged();
        }

        private void ControlPanel_LocationIDChanged(Object sender, EventArgs e)
        {
            this.OnLocationIDChanged();
        }

        private void tabControlPanel_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // If the sender is not a TabControl, the cast yields null and
            // OnTabSelectedIndexChanged throws ArgumentNullException.
            this.OnTabSelectedIndexChanged(sender as TabControl);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads at most once per reset. A failure is reported in a message box instead of being
        /// thrown, and the flag stays false so the next trigger tries again.
        /// </summary>
        internal void LazyLoadCustomerData()
        {
            if (this.IsCustomerDataLazyLoaded == true) return;

            try
            {
                this.LoadCustomerDataCore();
                this.IsCustomerDataLazyLoaded = true;
            }
            catch (Exception ex)
            {
                this.ShowErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// The base version does nothing, so a control that does not override it is marked as
        /// loaded on its first trigger.
        /// </summary>
        protected virtual void LoadCustomerDataCore() { }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Sets the highlight type of the <see cref="NordabexTabPage"/> that is an ancestor of the current <see cref="ControlPanelUserControlBase"/>.
        /// </summary>
        protected void SetTabPageHighlight(HighlightType highlightType)
        {
            // Searches the ancestors for the nearest NordabexTabPage. When the control is not
            // placed on one, nothing happens.
            var TabPage = this.GetAncestors().FirstOrDefault(o => o is NordabexTabPage) as NordabexTabPage;
            // A control that is not placed under a NordabexTabPage gets no highlight and no error.
            if (TabPage == null) return;

            TabPage.Highlight = highlightType;
            
            // Only the Refresh is marshalled to the tab page's thread; the Highlight assignment
            // above runs on the calling thread.
            if (TabPage.InvokeRequired)
                TabPage.InvokeExpression(() => TabPage.Refresh());
            else
                TabPage.Refresh();
        }

        /// <summary>
        /// Returns the nearest TabPage ancestor, or null; this page is compared with the panel's
        /// selected tab to decide whether this control is visible.
        /// </summary>
        private TabPage FindTabPage() => this.GetAncestors().FirstOrDefault(o => o is TabPage) as TabPage;
        #endregion

        #region Virtual Methods

        /// <summary>
        /// Clearing the flag means the next selection of this control's tab runs
        /// LoadCustomerDataCore again.
        /// </summary>
        internal virtual void ResetModes()
        {
            this.IsCustomerDataLazyLoaded = false;
        }

        internal virtual void DisplayTextUpperCase()
        {
            // Do nothing.
        }

        internal virtual void OnPreLoad()
        {
            this.IsCustomerDataLazyLoaded = false;
        }

        internal virtual void OnFormLoad()
        {
            this.IsCustomerDataLazyLoaded = false;
        }

        /// <summary>
        /// Overrides that call base get the null check before filling their combo boxes from the
        /// DataSet.
        /// </summary>
        internal virtual void PopulateComboBoxes(DataSet comboBoxData)
        {
            if (comboBoxData == null) throw new ArgumentNullException("comboBoxData");
        }

        internal virtual void AssignControlActivities()
        {
            // Do Nothing.
        }

        internal virtual void OnRefreshControl(Object sender)
        {
            if (sender == null) throw new ArgumentNullException("sender");
        }

        /// <summary>
        /// Resets the tab highlight and the loaded flag; the continueClearing argument is not used
        /// in the base version.
        /// </summary>
        internal virtual void OnClearClicked(Boolean continueClearing)
        {
            this.SetTabPageHighlight(HighlightType.Default);

            this.IsCustomerDataLazyLoaded = false;
        }

        internal virtual void OnBeforePopulateCustomerInfo()
        {
            this.SetTabPageHighlight(HighlightType.Default);

            this.IsCustomerDataLazyLoaded = false;
        }

        /// <summary>
        /// Loads immediately only when this control's tab is the selected one; otherwise loading
        /// waits for OnAncestorTabPageSelected. It reads tabControlPanel from CustomerControlPanel,
        /// so a panel must be assigned when this is called.
        /// </summary>
        internal virtual void OnAfterPopulateCustomerInfo()
        {
            if (this.IsCustomerDataLazyLoaded == true) return;

            var TabPage = this.FindTabPage();
            var SelectedTab = this.CustomerControlPanel.tabControlPanel.SelectedTab;

            if (TabPage != null && SelectedTab == TabPage)
                this.LazyLoadCustomerData();
        }

        internal virtual void OnBeforeSave()
        {
            // Do nothing.
        }

        /// <summary>
        /// After a save the flag is cleared so that the saved data is reloaded the next time
        /// loading is triggered.
        /// </summary>
        internal virtual void OnAfterSave(DataTable saveResult)
        {
            this.IsCustomerDataLazyLoaded = false;
        }

        internal void ClearAllControls()
        {
            // Clearing is delegated to the panel's ClearControlData, so without a panel nothing is
            // cleared.
            if (this.CustomerControlPanel == null) return;

            // With the base GetAllControls, which yields nothing, this loop clears nothing unless
            // a derived control overrides it.
            var Controls = this.GetAllControls();

            foreach (var Control in Controls)
            {
                if (Control != null)
                    this.CustomerControlPanel.ClearControlData(Control);
            }
        }

        #region Control Databinding Methods

        /// <summary>
        /// Sets the control bindings for the specified <see cref="DataSet"/> and data member.
        /// </summary>
        /// <param name="dataSet">The <see cref="DataSet"/> target.</param>
        /// <param name="dataMember">The name of the <see cref="DataTable"/> target.</param>
        internal void SetControlBindings(DataSet dataSet, String dataMember, Boolean usePrefix = false)
        {
            // Returns when there is no DataSet or no matching table: a null Tables makes Contains
            // yield null, and null != true holds, so that case returns here as well.
            if (dataSet == null || dataSet.Tables?.Contains(dataMember) != true) return;

            // Get the target table from the dataset.
            var Table = dataSet.Tables[dataMember];

            // Get the controls.
            var Controls = this.GetAllControls();

            // Iterate through the controls and set the control bindings.
            foreach (var Control in Controls)
                if (Control != null) NORDABEX.UMS.FWK.UI.DataBindingManager.SetControlBindings(Control, Table, usePrefix);
        }

        /// <summary>
        /// Returns an enumeration of every control on the page.
        /// </summary>
        protected virtual IEnumerable<Control> GetAllControls()
        {
            // SetControlBindings and ClearAllControls act only on the controls an override returns
            // here.
            return Enumerable.Empty<Control>();
        }

        #endregion

        /// <summary>
        /// Subscribes three handlers; DetachCustomerControlPanel removes the same three, so an
        /// override that adds subscriptions here should also remove them there.
        /// </summary>
        protected virtual void AttachCustomerControlPanel(CustomerControlPanel controlPanel)
        {
            if (controlPanel == null) throw new ArgumentNullException("controlPanel");

            controlPanel.CustomerIDChanged += this.ControlPanel_CustomerIDChanged;
            controlPanel.LocationIDChanged += this.ControlPanel_LocationIDChanged;

            // Selecting any tab in the panel reaches this control; OnTabSelectedIndexChanged
            // filters the events down to this control's own tab.
            controlPanel.tabControlPanel.SelectedIndexChanged += this.tabControlPanel_SelectedIndexChanged;
        }

        protected virtual void DetachCustomerControlPanel(CustomerControlPanel controlPanel)
        {
            if (controlPanel == null) throw new ArgumentNullException("controlPanel");

            controlPanel.CustomerIDChanged -= this.ControlPanel_CustomerIDChanged;
            controlPanel.LocationIDChanged -= this.ControlPanel_LocationIDChanged;

            controlPanel.tabControlPanel.SelectedIndexChanged -= this.tabControlPanel_SelectedIndexChanged;
        }

        protected virtual void OnCustomerControlPanelChanged()
        {
            // Uses the RaiseEvent extension with this control as sender.
            this.CustomerControlPanelChanged.RaiseEvent(this);
        }

        /// <summary>
        /// The base version only validates its argument; overrides that hook into the DataSet
        /// should call base to keep the null check.
        /// </summary>
        protected virtual void AttachCustomerData(DataSet customerData)
        {
            if (customerData == null) throw new ArgumentNullException("customerData");
        }

        protected virtual void DetachCustomerData(DataSet customerData)
        {
            if (customerData == null) throw new ArgumentNullException("customerData");
        }

        protected virtual void OnCustomerDataChanged()
        {
            this.CustomerDataChanged.RaiseEvent(this);
        }

        protected virtual void AttachComboBoxesData(DataSet comboBoxesData)
        {
            if (comboBoxesData == null) throw new ArgumentNullException("comboBoxesData");
        }

        protected virtual void DetachComboBoxesData(DataSet comboBoxesData)
        {
            if (comboBoxesData == null) throw new ArgumentNullException("comboBoxesData");
        }

        protected virtual void OnComboBoxesDataChanged()
        {
            this.ComboBoxesDataChanged.RaiseEvent(this);
        }

        /// <summary>
        /// Raises the RequestPopulateCustomerInfo event.
        /// </summary>
        protected virtual void RaiseRequestPopulateCustomerInfo()
        {
            this.RequestPopulateCustomerInfo.RaiseEvent(this);
        }

        /// <summary>
        /// Raises the RequestPopulateUtilityInfo event.
        /// </summary>
        protected virtual void RaiseRequestPopulateUtilityInfo()
        {
            this.RequestPopulateUtilityInfo.RaiseEvent(this);
        }

        /// <summary>
        /// Raises the RequestPopulateAccountLocationNotes event.
        /// </summary>
        protected virtual void RaiseRequestPopulateAccountLocationNotes()
        {
            this.RequestPopulateAccountLocationNotes.RaiseEvent(this);
        }

        /// <summary>
        /// Raises the RequestLimitOptions event.
        /// </summary>
        protected virtual DataSet RaiseRequestLimitOptions()
        {
            // Handlers run synchronously inside Invoke, so Value is read only after every handler
            // has had a chance to set it.
            RequestEventArgs<DataSet> Args = new RequestEventArgs<DataSet>();

            var Event = this.RequestLimitOptions;
            if (Event != null) Event.Invoke(this, Args);

            return Args.Value;
        }

        /// <summary>
        /// Raises the RequestSortByTable event.
        /// </summary>
        protected virtual DataTable RaiseRequestSortByTable(String sortBy, String displayText)
        {
            // The sort key and display text travel to handlers in the args, and the handler
            // returns a table through Value.
            RequestSortByTableEventArgs Args = new RequestSortByTableEventArgs(sortBy, displayText);

            var Event = this.RequestSortByTable;
            if (Event != null) Event.Invoke(this, Args);

            return Args.Value;
        }

        /// <summary>
        /// Raises the RequestOnLocationNumberLeave event.
        /// </summary>
        protected virtual void RaiseRequestOnLocationNumberLeave(Boolean setLocationNumberTextChangedFlag)
        {
            var Event = this.RequestOnLocationNumberLeave;
            // With no subscriber nothing happens; the flag is passed through unchanged in the
            // args.
            if (Event != null) Event.Invoke(this, new RequestOnLocationNumberLeaveEventArgs(setLocationNumberTextChangedFlag));            
        }


        protected virtual void OnCustomerIDChanged()
        {
            // Do nothing.
        }

        protected virtual void OnLocationIDChanged()
        {
            // Do nothing.
        }

        /// <summary>
        /// Runs on every tab change in the panel but acts only when the newly selected tab is this
        /// control's own ancestor page.
        /// </summary>
        private void OnTabSelectedIndexChanged(TabControl tabControl)
        {
            if (tabControl == null) throw new ArgumentNullException("tabControl");

            var SelectedTab = tabControl.SelectedTab;

            // A null selection (no tab selected) is ignored instead of being compared.
            if (SelectedTab != null && SelectedTab == this.FindTabPage())
                this.OnAncestorTabPageSelected(SelectedTab);
        }

        protected virtual void OnAncestorTabPageSelected(TabPage tabPage)
        {
            if (tabPage == null) throw new ArgumentNullException("tabPage");

            // Loads if either ID is set: CustomerID 0 with LocationID 42 still loads, but both 0
            // means nothing is loaded yet, so it returns.
            if (this.CustomerID == 0 && this.LocationID == 0) return;

            this.LazyLoadCustomerData();
        }

        #endregion

        // Start UDC tab highlighting Methods #SA2017WC-9217
        /// <summary>
        /// Checks for available records on given Data grid in Customer control panel user defined field tab to decide whether the corresponding UDC tab is highlighted
        /// </summary>
        /// <param name="grdUDC">UDC DataGrid in Customer Control panel user defined fields Tab</param>
        /// <returns>True if records available on given grid</returns>
        protected bool UDCTabHighlight(NordabexDataGridTbg grdUDC)
        {
            // A grid whose DataSource is not a DataTable counts as having no records, even if it
            // shows rows from another kind of source.
            if (grdUDC == null) return false;
            var DataSource = grdUDC.DataSource as DataTable;
            return DataSource != null && DataSource.Rows.Count > 0;
        }
        /// <summary>
        /// Check for available records on given data table in Customer control panel user defined field tab to decide whether the corresponding UDC tab is highlighted
        /// </summary>
        /// <param name="DataTable">UDC Data table In Customer Control panel User defined fields Tab</param>
        /// <returns>True if records available on given table</returns>
        protected bool UDCTabHighlight(DataTable DataTable) => DataTable != null && DataTable.Rows.Count > 0;
        /// <summary>
        /// Check for available records on given data table in Customer control panel user defined fields tab to decide whether the corresponding UDC tab is highlighted
        /// </summary>
        /// <param name="DataSource">UDC Data source in customer control panel user defined fields Tab</param>
        /// <returns>True, if records found on the given data source</returns>
        protected bool UDCTabHighlight<T>(IEnumerable<T> DataSource) => DataSource != null && DataSource.Any();
        // End UDC tab highlighting Methods
        protected void ShowErrorMessageBox(Exception ex)
        {
            // The caption uses the parent form's text, or this control's type name when no form is
            // found.
            var ParentForm = this.FindFormEx();

            // FacadeException messages are formatted with CustomMessage's default handling; any
            // other exception uses ErrorType.PersonalizeMessage.
            if (ex is FacadeException)
            {
                MessageBox.Show(
                    owner: this,
                    text: CustomMessage.Get(ex),
                    caption: ParentForm?.Text ?? this.GetType().Name,
                    buttons: MessageBoxButtons.OK,
                    icon: MessageBoxIcon.Error
                );
            }
            else
            {
                MessageBox.Show(
                    owner: this,
                    text: CustomMessage.Get(ex, ErrorType.PersonalizeMessage),
                    caption: ParentForm?.Text ?? this.GetType().Name,
                    buttons: MessageBoxButtons.OK,
                    icon: MessageBoxIcon.Error
                );
            }
        }


    }

    /// <summary>
    /// Carries the sort key and display text to the handler, which answers with a DataTable through
    /// the inherited Value.
    /// </summary>
    public class RequestSortByTableEventArgs : RequestEventArgs<DataTable>
    {
        public String SortBy { get; private set; }

        public String DisplayText { get; private set; }

        public RequestSortByTableEventArgs(String sortBy, String displayText)
        {
            this.SortBy = sortBy;
            this.DisplayText = displayText;
        }
    }

    /// <summary>
    /// Carries one flag from RaiseRequestOnLocationNumberLeave to the host's handler; the flag is
    /// set once in the constructor.
    /// </summary>
    public class RequestOnLocationNumberLeaveEventArgs : EventArgs
    {
        public Boolean SetLocationNumberTextChangedFlag { get; private set; }

        public RequestOnLocationNumberLeaveEventArgs(Boolean setLocationNumberTextChangedFlag)
        {
            SetLocationNumberTextChangedFlag = setLocationNumberTextChangedFlag;
        }
    }
}
