/*
 * Handles the control panel's size modes, its interactive resizing, its refresh of customer and
 * location data, and the properties it exposes to callers. ChangeACPSize first asks CanResize,
 * which refuses while changes are unsaved. It then records the new size and queues the
 * fit-to-screen and colouring work on the UI thread, restoring the old size if that work fails.
 * OnResizeBegin, OnResize and OnResizeEnd share the _isResizing and _isResumedForResize flags, so
 * that each drag suspends layout and drawing once and resumes them once. OnRefresh reloads the
 * data, records the current account and location values in changedInfo, and raises
 * AccountOrLocationNumberChanged. Most properties either wrap a backing field or read live from
 * CustomerBasicInfoControl.
 */
#region Using Declarations

using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Customer;
using NORDABEX.UMS.Client.Common.Controls.Location;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.Utils.ControlPanel;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Common.ViewModels.Location;
using NORDABEX.UMS.Client.Controls.Common;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Esri.Shared;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using UtilityStatus = NORDABEX.UMS.FWK.UI.ControlEnumerations.UtilityStatus;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Panel;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using ClientExceptionName = NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName;

#endregion

namespace NORDABEX.UMS.Client.Common
{
    #region ControlPanelBase class

    public partial class ControlPanelBase :
        NordabexBaseEditForm,
        ITransferSearch,
        ICustomerSearch,
        ISearch
    {
        #region Instance methods

        #region Resize

        private void ChangeACPSize(ACPSize size, bool fitToScreen = false)
        {
            // When CanResize refuses, the method returns before ACPSize is touched, so the size
            // mode stays as it was.
            if (!CanResize()) return;
            // The previous value is kept so that the catch block can roll ACPSize back if the
            // queued work throws.
            var previousSize = ACPSize;
            ACPSize = size;
            // BeginInvoke queues the lambda and returns at once, so ChangeACPSize finishes before
            // any resizing happens. Meanwhile ACPSize already holds the new value.
            BeginInvoke(new Action(() =>
            {
                try
                {
                    UseWaitCursor = true;
                    // Only the fit-to-screen path applies the dark grey text colour (75, 75, 75)
                    // and hides the info panel borders. The other path leaves the colours and
                    // borders as they were.
                    if (fitToScreen)
                    {
                        FitToScreen(true);
                        SetForeColorBorderAndFeatureButtons(Color.FromArgb(255, 75, 75, 75), false);
                    }
                    else
                    {
                        FitToScreen(false);
                    }
                    SetMethodFontColor();
                }
                catch (Exception ex)
                {
                    // On failure the exception is published, ACPSize is restored and an error box
                    // is shown. The finally block clears the wait cursor whether or not the work
                    // failed.
                    NORDABEX.UMS.ExceptionManager.Publisher.Publish(ex);
                    ACPSize = previousSize;
                    MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ControlPanel_ACPResizeError), Text,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    UseWaitCursor = false;
                }
            }));
        }

        private bool CanResize()
        {
            // An enabled Save button or IsDirty counts as unsaved work. Either one shows the
            // warning and returns false.
            if (tsbSave.Enabled || IsDirty)
            {
                MessageBox.Show(this, Globalization.GetMessage(ClientExceptionName.ControlPanel_ACPResizeErrorDueToUnsavedChanged), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gives the command strip and its feature buttons the text colour, and shows the cell
        /// borders of the customer and location info panel only when showBorder is true.
        /// </summary>
        private void SetForeColorBorderAndFeatureButtons(Color foreColor, bool showBorder)
        {
            tsCommands.ForeColor = foreColor;
            // Only the strip's top-level items are recoloured here; their drop-down sub-items are
            // handled by SetMethodFontColor.
            foreach (ToolStripItem item in tsCommands.Items)
            {
                item.ForeColor = foreColor;
            }
            _custLocInfoPanel.CellBorderStyle = showBorder ? TableLayoutPanelCellBorderStyle.Single : TableLayoutPanelCellBorderStyle.None;
        }

        /// <summary>
        /// After a resize, the items of the command strip's drop-down menus take the strip's text
        /// colour again.
        /// </summary>
        private void SetMethodFontColor()
        {
            foreach (ToolStripItem item in tsCommands.Items)
            {
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                // Items that have no drop-down, such as plain buttons, are skipped.
                if (dropDownItem == null)
                {
                    continue;
                }
                // Only one level of sub-items is recoloured; menus nested below those sub-items
                // keep their colour.
                foreach (ToolStripItem subItem in dropDownItem.DropDownItems)
                {
                    subItem.ForeColor = tsCommands.ForeColor;
                }
            }
        }

        protected virtual void OnRefresh()
        {
            // Modes are reset before the base customer and location info is repopulated, so the
            // populate calls start from a reset state.
            ResetModes();
            PopulateBaseCustomerInfo();
            PopulateBaseLocationInfo();

            if (CustomerID > 0 && LocationID > 0)
            {
                PopulateUtilityInfo();
            }

            // The collection is cleared first, so the event receives only this refresh's values.
            changedInfo.Clear();
            changedInfo.Add("OldAccountNo", AccountNumber);
            // IDs are stored as strings; for example, a CustomerID of 12 is passed as "12".
            changedInfo.Add("OldCustomerID", CustomerID.ToString());

            changedInfo.Add("OldLocationNo", LocationNumber);
            changedInfo.Add("OldLocationID", LocationID.ToString());

            if (LocationID > 0 || CustomerID > 0)
            {
                LoadPopupNotes();
            }

            // ChangeType.AccountNumber is sent on every refresh, even when only location data
            // changed.
            RaiseAccountOrLocationNumberChanged(ChangeType.AccountNumber, changedInfo);
        }

        protected override void PostFormLoad()
        {
            RequestCustomFormText();
        }

        /// <summary>
        /// Before resizing the form - Task 31858
        /// </summary>
        protected override void OnResizeBegin(EventArgs e)
        {
            base.OnResizeBegin(e);
            _isResizing = true;
        }

        /// <summary>
        /// While resizing the form - Task 31858
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // Suspension only happens while the user is dragging, between OnResizeBegin and
            // OnResizeEnd, and only on the first OnResize of that drag. _isResumedForResize
            // records that one matching resume is still owed.
            if (_isResizing && !_isResumedForResize)
            {
                // Note... for changes in future, ensure form elements are not movable or resizeable.  Otherwise, suspend would make 
                // controls get out of sync with resize markers.

                _mainPanel?.SuspendDrawing();
                SuspendLayout();
                _isResumedForResize = true;
            }
            // base.OnResize runs on every call, whether or not this call suspended layout.
            base.OnResize(e);
        }

        /// <summary>
        /// After resizing the form - Task 31858
        /// </summary>
        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            // Layout and drawing are resumed only if they were suspended. A begin and end with no
            // OnResize in between, as when the form is moved, therefore makes no unmatched
            // ResumeLayout call.
            if (_isResumedForResize)
            {
                ResumeLayout();
                _mainPanel?.ResumeDrawing();
                _isResumedForResize = false;
            }
            // This flag is cleared after every end, so the next drag starts from a fresh state.
            _isResizing = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The form is centred after base.OnLoad has run.
            CenterForm();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Each size change reapplies the enabled state of the fit-to-screen menu item from
            // _canEnableFitToScreen. The null-conditional skips this while the item is still null.
            tsmFitToScreen?.EnableControl(_canEnableFitToScreen);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The handler is detached before base.OnFormClosed, so OnMaximizedSizeChanged is no
            // longer raised on this closed form. The manager is then told that the instance is
            // ending, and _hasEndedACPInstance records that it has.
            ACPSizeManager.MaximizedSizeChanged -= OnMaximizedSizeChanged;
            ACPSizeManager.IsEndingACPInstance();
            _hasEndedACPInstance = true;
            base.OnFormClosed(e);
        }

        #endregion

        /// <summary>
        /// Raise the AccountNumberChanged event
        /// </summary>
        /// <param name="changeType">Type of change </param>
        /// <param name="changeInfo">Information about the change</param>
        private void RaiseAccountOrLocationNumberChanged(ChangeType changeType, object changeInfo)
        {
            // Copying the delegate to a local means the null check and the call see the same
            // delegate, even if a subscriber detaches in between.
            AccountOrLocationNumberChangedHandler handler = AccountOrLocationNumberChanged;

            // Event will be null if there are no subscribers 
            handler?.Invoke(this, new AccountOrLocationNumberChangedEventArgs(changeType, changeInfo));
        }

        #region AGLGIS Related Functions

        /// <summary>
        /// Retrieve ESRI configuration setting.
        /// </summary>
        /// <returns>ESRI configuration.</returns>
        private EsriConfiguration GetEsriConfiguration()
        {
            // The ESRI configuration is fetched through the WCF factory for
            // AccessManager.CompanyID; the second argument is passed as 0.
            return WcfFactoryController
                .Invoke<IEsriService, EsriConfiguration>(
                    i => i.GetConfiguration(AccessManager.CompanyID,
                        0));
        }
        #endregion

        #endregion

        #region Properties and Members Declarations

        public BindingListFilterConditionsViewModel<AccountViewModel> AccountLookupHistory => _AccountLookupHistory;

        public ControlPanelCustomerInfoCardControl ControlPanelCustomerInfoCardControl => _ControlPanelCustomerInfoCardControl;

        /// <summary>
        /// This is a WPF text box, reached through the customer info card control; LocationTextBox
        /// follows the same pattern through the location card.
        /// </summary>
        public System.Windows.Controls.TextBox AccountTextBox => ControlPanelCustomerInfoCardControl.AccountTextBox;

        public ControlPanelLocationInfoCardControl ControlPanelLocationInfoCardControl => _ControlPanelLocationInfoCardControl;

        public System.Windows.Controls.TextBox LocationTextBox => ControlPanelLocationInfoCardControl.LocationTextBox;

        /// <summary>
        /// The property is write-only. It detaches the old view model first, then assigns the new
        /// one, then attaches it. Assigning null detaches the old model and attaches nothing.
        /// </summary>
        private ControlPanelCustomerInfoViewModel CustomerInfo
        {
            set
            {
                ControlPanelCustomerInfoViewModel _OldViewModel = _ControlPanelCustomerInfoCardControl.ViewModel as ControlPanelCustomerInfoViewModel;

                if (_OldViewModel != null)
                {
                    DetachCustomerInfo(_OldViewModel);
                }

                _ControlPanelCustomerInfoCardControl.ViewModel = value;

                if (value != null)
                {
                    AttachCustomerInfo(value);
                }
            }
        }

        public string AccountNumber
        {
            get => strAccountNumber;
            set => strAccountNumber = value;
        }

        public string LocationNumber
        {
            get => strLocationNumber;
            set => strLocationNumber = value;
        }

        public string CustomerName
        {
            get => strCustName;
            set => strCustName = value;
        }

        /// <summary>
        /// CustomerID, LocationID and PropertyID are virtual, so derived panels can override how
        /// they are stored.
        /// </summary>
        public virtual int CustomerID
        {
            get => intCustomerID;
            set => intCustomerID = value;
        }

        public virtual int LocationID
        {
            get => intLocationID;
            set => intLocationID = value;
        }

        public virtual int PropertyID
        {
            get => intPropertyID;
            set => intPropertyID = value;
        }

        public int CustomerMode
        {
            get => intCustomerMode;
            set => intCustomerMode = value;
        }

        /// <summary>
        /// Gets or sets Type of operation the panel is handling
        /// </summary>
        public ControlPanelOperation Operation
        {
            get => intOperation;
            set => intOperation = value;
        }

        /// <summary>
        /// last location mode (0 = read only, 1 = active, 2 = nonactive )
        /// </summary>
        public int LocationMode
        {
            get => intLocationMode;
            set => intLocationMode = value;
        }

        /// <summary>
        /// Flag if user can create customer/locations
        /// </summary>
        public bool CanCreateCustomerLocation
        {
            get => blnCanCreateCustomerLocation;
            set => blnCanCreateCustomerLocation = value;
        }

        /// <summary>
        /// Retrieves/Set the IsFromWizard Bit
        /// </summary>
        public bool IsFromWizard
        {
            get => blnIsFromWizard;
            set => blnIsFromWizard = value;
        }

        /// <summary>
        /// returns BudgetBill Information
        /// </summary>
        public bool IsBudgetBill
        {
            // This property and UtilityStatus, AccountBalance, IsPastDue, IsOnShutoff and
            // OnArrangement read from CustomerBasicInfoControl on every get, with no copy kept in
            // this form.
            get => CustomerBasicInfoControl.IsBudgetBill;
        }

        /// <summary>
        /// retrievs UtilityStatus 
        /// </summary>
        public UtilityStatus UtilityStatus
        {
            get => CustomerBasicInfoControl.UtilityStatus;
        }

        /// <summary>
        /// Gets UtilityStatusID
        /// </summary>
        public int UtilityStatusID
        {
            // Returns the integer value of the UtilityStatus enum.
            get => (int)UtilityStatus;
        }

        /// <summary>
        /// Gets/Sets Caption for the control panel
        /// </summary>
        public string Caption
        {
            get => strCaption;
            set => strCaption = value;
        }

        /// <summary>
        /// Retrieve/Set the IsPayment Bit
        /// </summary>
        public bool IsPayment
        {
            get => blnIsPayment;
            set => blnIsPayment = value;
        }

        /// <summary>
        ///Gets Customer's account balance due.
        /// </summary>
        public decimal AccountBalance
        {
            get { return CustomerBasicInfoControl.AccountBalance; }
        }


        /// <summary>
        ///Gets/Sets SortByRouteReadSequence , returns  true if yes config option and customer doensnt have oustanding SO
        /// </summary>
        public bool SortByRouteReadSequence
        {
            get => blnSortByRouteReadSequence;
            set => blnSortByRouteReadSequence = value;
        }

        /// <summary>
        /// Gets Is Customers Pastdue or not
        /// </summary>
        public bool IsPastDue
        {
            get { return CustomerBasicInfoControl.IsPastDue; }

        }

        public bool IsOnShutoff
        {
            get { return CustomerBasicInfoControl.IsOnShutoff; }
        }

        public bool OnArrangement
        {
            get { return CustomerBasicInfoControl.OnArrangement; }
        }

        /// <summary>
        /// Task 31858 - Resize ACP
        /// </summary>
        public override Size MinimumSize
        {
            // Both the getter and the setter use only _minimumSize; the base MinimumSize is
            // neither read nor set here.
            get => _minimumSize;
            set => _minimumSize = value;
        }

        #endregion
    }
    #endregion
}
