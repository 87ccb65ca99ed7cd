/*
 * Hosts a WPF demographics editor inside a WinForms customer panel tab and keeps the tab highlight
 * in step with whether the current account has demographic data. The constructor builds one view
 * model, sets it as the DataContext of the embedded control, and subscribes to its Refreshed and
 * Cleared events. Both handlers recompute the highlight on the UI thread. Customer and location ID
 * changes hand new customer and location models to the view model, which Refresh then uses on load
 * or after a stock reassignment. Outside lazy loading, a thread-pool query sets the highlight
 * after customer info is populated.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Controls.Demographics;
using NORDABEX.UMS.Client.Common.ViewModels.Demographics;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.ViewModels.Rubs;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Skins;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    public class DemographicsControl : ControlPanelUserControlBase
    {
        #region Fields

        private FormElementHost ctlDemographics;

        /// <summary>
        /// One instance for the control's lifetime; it is detached and disposed in Dispose.
        /// </summary>
        private readonly EditAccountDemographicsViewModel EditAccountDemographicsViewModel;

        #endregion Fields

        #region Constructors

        public DemographicsControl()
            : base()
        {
            InitializeComponent();

            EditAccountDemographicsViewModel = new EditAccountDemographicsViewModel();
            InitializeDemographics();
        }

        #endregion Constructors

        #region Designer

        private void InitializeComponent()
        {
            this.ctlDemographics = new FormElementHost();
            this.SuspendLayout();
            // 
            // ctlDemographics
            // 
            this.ctlDemographics.Dock = DockStyle.Fill;
            this.ctlDemographics.Location = new System.Drawing.Point(0, 0);
            this.ctlDemographics.Name = "ctlDemographics";
            this.ctlDemographics.Size = new System.Drawing.Size(923, 399);
            this.ctlDemographics.TabIndex = 0;
            this.ctlDemographics.Child = null;
            // 
            // DemographicsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.ctlDemographics);
            this.Name = "DemographicsControl";
            this.Size = new System.Drawing.Size(923, 399);
            this.ResumeLayout(false);
        }

        #endregion Designer

        #region Events

        private void EditAccountDemographicsViewModel_Refreshed(object sender, EventArgs e)
        {
            // The view model can raise events after the control is disposed, and this check skips
            // marshalling onto a dead control.
            if (IsDisposed)
                return;

            this.InvokeExpression(() =>
            {
                ApplyTabHighlight();
            });
        }

        private void EditAccountDemographicsViewModel_Cleared(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;

            this.InvokeExpression(() =>
            {
                ApplyTabHighlight();
            });
        }

        #endregion Events

        #region Methods

        internal override void OnAfterPopulateCustomerInfo()
        {
            base.OnAfterPopulateCustomerInfo();

            // Captured before the worker starts so its result can be matched to the account that
            // was current when it finishes.
            var customerID = CustomerID;
            var locationID = LocationID;

            // If we are using the new customer data model, skip setting the tab highlight here - it will be done in the "GetCustomerData" method.
            if (this.IsCustomerDataLazyLoaded)
                return;

            // With both IDs at zero or below no query runs, and the highlight is left as it was.
            if (customerID > 0 || locationID > 0)
            {
                // Don't bother running on the UI thread, for this
                ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        var result = EditAccountDemographicsViewModel.GetAccountHasDemographics(customerID, locationID);

                        // Make sure the user didn't already select another account
                        if (!IsCustomerDataLazyLoaded && CustomerID == customerID && LocationID == locationID)
                        {
                            if (result)
                                this.InvokeExpression(() => SetTabPageHighlight(HighlightType.Modified));
                            else
                                this.InvokeExpression(() => SetTabPageHighlight(HighlightType.UnModified));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions on the pool thread are published and not rethrown, because an
                        // unhandled one there would end the process.
                        Publisher.Publish(ex);
                    }
                });
            }
        }

        protected override void OnCustomerIDChanged()
        {
            base.OnCustomerIDChanged();

            // Only CustomerID is filled in, and each change replaces the view model's customer
            // with a fresh wrapper.
            var customer = new Shared.Models.Customer
            {
                CustomerID = CustomerID
            };

            EditAccountDemographicsViewModel.Customer = new CustomerViewModel(customer);
        }

        protected override void OnLocationIDChanged()
        {
            base.OnLocationIDChanged();

            var location = new NORDABEX.UMS.Shared.Models.Location
            {
                LocationID = LocationID
            };

            EditAccountDemographicsViewModel.Location = new LocationViewModel(location);
        }

        private void ApplyTabHighlight()
        {
            // Any item in AllItems counts as data, whatever its content.
            if (EditAccountDemographicsViewModel.Demographics.AllItems.Any())
            {
                // Type is modified (i.e. there IS data associated with this account)
                SetTabPageHighlight(HighlightType.Modified);
            }
            else
            {
                // Type is unmodified (i.e. there IS NOT data associated with this account).
                SetTabPageHighlight(HighlightType.UnModified);
            }
        }

        private void InitializeDemographics()
        {
            // Register the owner form to handle dialog prompts
            EditAccountDemographicsViewModel.OwnerForm = this;

            // Setup the UI
            InitializeElementHost(EditAccountDemographicsViewModel);

            // Register for events
            EditAccountDemographicsViewModel.Refreshed += EditAccountDemographicsViewModel_Refreshed;
            EditAccountDemographicsViewModel.Cleared += EditAccountDemographicsViewModel_Cleared;
        }

        private void InitializeElementHost(IUmsViewModel viewModel)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            // Replaces the hosted child with a new control each call; the constructor calls this
            // once.
            ctlDemographics.Child = new EditEmbeddedAccountDemographicsControl();
            ((FrameworkElement)ctlDemographics.Child).DataContext = viewModel;
        }

        protected override void Dispose(bool disposing)
        {
            // Base disposal runs first, then the view model is detached from this control and
            // disposed.
            base.Dispose(disposing);

            if (disposing)
            {
                EditAccountDemographicsViewModel.Refreshed -= EditAccountDemographicsViewModel_Refreshed;
                EditAccountDemographicsViewModel.Cleared -= EditAccountDemographicsViewModel_Cleared;

                EditAccountDemographicsViewModel.OwnerForm = null;
                EditAccountDemographicsViewModel.Dispose();
            }
        }

        #endregion Methods

        protected override void LoadCustomerDataCore()
        {
            base.LoadCustomerDataCore();
            // Refresh raises Refreshed, whose handler updates the highlight.
            PopulateDemographics();
        }

        private void PopulateDemographics()
        {
            EditAccountDemographicsViewModel.Refresh();
        }

        /// <summary>
        /// Clears in-memory demographics on requesting a new account
        /// </summary>
        internal void ClearDemographics()
        {
            // Clearing raises Cleared, which resets the highlight to unmodified once the items are
            // gone.
            EditAccountDemographicsViewModel.ClearItems();
        }
        internal void StocksControl_HandleStockReassigned(object sender, EventArgs e)
        {
            //LU-3208 For STOCKS, as soon as the stock is reassigned, the tab should be updated to display the demographic data
            EditAccountDemographicsViewModel.Refresh();
            // The highlight is applied directly on the calling thread once Refresh returns, apart
            // from the Refreshed handler.
            ApplyTabHighlight();
        }
    }
}
