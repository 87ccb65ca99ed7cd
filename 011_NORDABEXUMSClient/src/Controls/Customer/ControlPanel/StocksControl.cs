/*
 * Hosts a WPF location-stocks editor inside a WinForms control-panel tab and sets the tab
 * highlight by whether the location has a stock certificate. The constructor creates one view
 * model, binds it to a new hosted editor and subscribes five handlers. One of them re-raises the
 * view model's StockReassigned as this control's own public event. Overridden base hooks pass
 * customer and location IDs into the view model and load stocks once customer data is lazily
 * loaded. Before that load, they run a background certificate check for the highlight. Validation,
 * save and clear calls from the owning panel go to the view model.
 */
using System;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    partial class StocksControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // Removes four of the handlers added in InitializeStocks; the StockReassigned
                // handler is not among them.
                EditLocationStocksViewModel.NotifyStateChange -= StockCertificateViewModel_NotifyStateChange;
                EditLocationStocksViewModel.ItemsSaved -= EditLocationStocksViewModel_ItemsChangedHighlight;
                EditLocationStocksViewModel.ItemsPopulated -= EditLocationStocksViewModel_ItemsChangedHighlight;
                EditLocationStocksViewModel.ItemsCleared -= EditLocationStocksViewModel_ItemsCleared;

                // OwnerForm is cleared before disposal so the view model drops its reference to
                // this control.
                EditLocationStocksViewModel.OwnerForm = null;
                EditLocationStocksViewModel.Dispose();
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctlStocks = new Presentation.Forms.FormElementHost();
            this.SuspendLayout();
            // 
            // ctlStocks
            // 
            this.ctlStocks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlStocks.Location = new System.Drawing.Point(0, 0);
            this.ctlStocks.Name = "ctlStocks";
            this.ctlStocks.Size = new System.Drawing.Size(923, 399);
            this.ctlStocks.TabIndex = 0;
            this.ctlStocks.Child = null;
            // 
            // StocksControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.ctlStocks);
            this.Name = "StocksControl";
            this.Size = new System.Drawing.Size(923, 399);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Its Child is null until InitializeElementHost puts the stocks editor in it.
        /// </summary>
        private Presentation.Forms.FormElementHost ctlStocks;
    }

    public partial class StocksControl : ControlPanelUserControlBase
    {
        /// <summary>
        /// Created once in the constructor and shared with the thread-pool work item queued in
        /// OnAfterPopulateCustomerInfo.
        /// </summary>
        private readonly Client.Common.ViewModels.Location.EditLocationStocksViewModel EditLocationStocksViewModel;

        /// <summary>
        /// Raised whenever the view model raises its own StockReassigned, through
        /// EditLocationStocksViewModel_StockReassigned.
        /// </summary>
        public event EventHandler StockReassigned;

        public StocksControl()
        {
            InitializeComponent();

            EditLocationStocksViewModel = new Client.Common.ViewModels.Location.EditLocationStocksViewModel();
            // Must follow both InitializeComponent, which creates ctlStocks, and the view model
            // creation.
            InitializeStocks();
        }

        #region Events

        /// <summary>
        /// This is shared by ItemsSaved and ItemsPopulated and runs the refresh synchronously on
        /// the UI thread through Invoke. It is skipped once the control is disposed.
        /// </summary>
        private void EditLocationStocksViewModel_ItemsChangedHighlight(object sender, EventArgs e)
        {
            if (IsDisposed) return;

            Invoke(new Action(ApplyStocksPageHighlight));
        }

        private void EditLocationStocksViewModel_ItemsCleared(object sender, EventArgs e)
        {
            if (IsDisposed) return;

            // This does the same refresh as the saved/populated handler but goes through the
            // InvokeExpression extension.
            this.InvokeExpression(() =>
            {
                ApplyStocksPageHighlight();
            });
        }

        private void StockCertificateViewModel_NotifyStateChange(object sender, EventArgs e)
        {
            NotifyStateChange();
        }

        /// <summary>
        /// Re-raises StockReassigned with this control as the source, through the RaiseEvent
        /// extension.
        /// </summary>
        private void EditLocationStocksViewModel_StockReassigned(object sender, EventArgs e)
        {
            this.RaiseEvent(StockReassigned);
        }

        #endregion

        #region Methods

        /// <summary>
        /// The check is queued only before lazy loading and when either ID is positive. If only
        /// customerId is positive, the check still runs, with a location ID of 0.
        /// </summary>
        internal override void OnAfterPopulateCustomerInfo()
        {
            base.OnAfterPopulateCustomerInfo();

            var customerId = CustomerID;
            var locationId = LocationID;


            if (!IsCustomerDataLazyLoaded)
            {
                if (customerId > 0 || locationId > 0)
                {
                    //Queue a sub task to get stocks
                    System.Threading.ThreadPool.QueueUserWorkItem(delegate (Object state)
                    {
                        // Exceptions are published rather than left to escape the thread-pool
                        // thread, where they would end the process.
                        try
                        {
                            // Only the location ID is passed to the check; the customer ID is used
                            // solely in the staleness test below.
                            var hasStocks =
                                EditLocationStocksViewModel.GetStockCertificateExists(locationId);

                            // The highlight is applied only if lazy loading has not happened
                            // meanwhile and both IDs still match the ones that were queried.
                            if (!IsCustomerDataLazyLoaded && this.CustomerID == customerId && this.LocationID == locationId)
                            {
                                // Having a certificate gives the Error highlight and having none
                                // gives Info, the same mapping ApplyStocksPageHighlight uses.
                                if (hasStocks)
                                {
                                    this.InvokeExpression(() =>
                                    {
                                        this.SetTabPageHighlight(Skins.HighlightType.Error);
                                    });
                                }
                                else
                                {
                                    this.InvokeExpression(() =>
                                    {
                                        this.SetTabPageHighlight(Skins.HighlightType.Info);
                                    });
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // other exception
                            ExceptionManager.Publisher.Publish(ex);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Wraps a customer model that carries only the new ID as the view model's ActiveCustomer.
        /// </summary>
        protected override void OnCustomerIDChanged()
        {
            base.OnCustomerIDChanged();
            var customer = new Shared.Models.Customer
            {
                CustomerID = CustomerID
            };

            EditLocationStocksViewModel.ActiveCustomer =
                new Client.ViewModels.Customers.CustomerViewModel(customer);
        }

        /// <summary>
        /// Wraps a location model that carries only the new ID as the view model's ActiveLocation.
        /// </summary>
        protected override void OnLocationIDChanged()
        {
            base.OnLocationIDChanged();
            var location = new Shared.Models.Location
            {
                LocationID = LocationID
            };

            EditLocationStocksViewModel.ActiveLocation =
                new Client.ViewModels.Locations.LocationViewModel(location);
        }

        private void InitializeStocks()
        {
            // OwnerForm is set before the editor is bound to the view model.
            this.EditLocationStocksViewModel.OwnerForm = this;
            this.InitializeElementHost(this.EditLocationStocksViewModel);

            this.EditLocationStocksViewModel.NotifyStateChange +=
                StockCertificateViewModel_NotifyStateChange;

            this.EditLocationStocksViewModel.ItemsSaved +=
                EditLocationStocksViewModel_ItemsChangedHighlight;


            this.EditLocationStocksViewModel.ItemsPopulated +=
                EditLocationStocksViewModel_ItemsChangedHighlight;

            this.EditLocationStocksViewModel.ItemsCleared +=
                EditLocationStocksViewModel_ItemsCleared;

            // This is the only subscription that Dispose does not undo.
            this.EditLocationStocksViewModel.StockReassigned += EditLocationStocksViewModel_StockReassigned;
        }


        /// <summary>
        /// Throws ArgumentNullException when viewModel is null. Otherwise it replaces any existing
        /// child with a new stocks editor bound to the view model.
        /// </summary>
        internal void InitializeElementHost(ViewModels.IUmsViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }

            this.ctlStocks.Child = new Client.Common.Controls.Location.EditLocationStocksControl();
            ((System.Windows.FrameworkElement)this.ctlStocks.Child).DataContext = viewModel;
        }

        /// <summary>
        /// A StockCertificateID of 0 gives Info, and any other value, such as 17, gives Error.
        /// </summary>
        private void ApplyStocksPageHighlight()
        {
            if (EditLocationStocksViewModel.ActiveStockCertificate.StockCertificateID == 0)
                SetTabPageHighlight(Skins.HighlightType.Info);
            else
                SetTabPageHighlight(Skins.HighlightType.Error);
        }

        protected override void LoadCustomerDataCore()
        {
            base.LoadCustomerDataCore();

            // Fills the view model after the base load completes.
            PopulateStocks();
        }

        private void PopulateStocks()
        {
            EditLocationStocksViewModel.Populate();
        }

        internal bool IsValidStocks()
        {
            if (!EditLocationStocksViewModel.GetIsValid())
            {
                // When validation fails, the stocks tab is selected before false is returned.
                CustomerControlPanel.tabControlPanel.SelectedTab = CustomerControlPanel.tpgStocks;
                return false;
            }

            return true;
        }

        internal void SaveStocks()
        {
            // Saving is skipped until customer data is lazily loaded, and also while a populate is
            // running.
            if (!IsCustomerDataLazyLoaded || EditLocationStocksViewModel.IsPopulating) return;

            EditLocationStocksViewModel.Save();
        }


        internal void ClearStocks()
        {
            // Clears the view model without the lazy-load or populate checks that SaveStocks
            // applies.
            EditLocationStocksViewModel.Clear();
        }

        #endregion
    }
}
