/*
 * Hosts a WPF special-conditions editor inside a WinForms control-panel tab and keeps the tab
 * highlight in step with whether the customer or location has special conditions. The constructor
 * creates one view model, binds it as the DataContext of a new hosted editor and subscribes to its
 * events. Dispose later removes those same handlers and disposes the view model. Overridden base
 * hooks pass customer and location IDs into the view model and load its data once customer data is
 * lazily loaded. Before that load, they run a background existence check that only sets the
 * highlight. Validation, save and clear requests from the owning panel are passed straight to the
 * view model.
 */
using System;
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel
{
    partial class SpecialConditionsControl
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
                // These removals mirror InitializeSpecialConditions handler for handler; any
                // handler left attached would keep this control reachable from the view model.
                EditCustomerSpecialConditionsViewModel.NotifyStateChange -= CustomerLocationSpecialConditionViewModel_NotifyStateChange;
                EditCustomerSpecialConditionsViewModel.ItemsSaved -= EditCustomerSpecialConditionsViewModel_ItemsChangedHighlight;
                EditCustomerSpecialConditionsViewModel.ItemsPopulated -= EditCustomerSpecialConditionsViewModel_ItemsChangedHighlight;
                EditCustomerSpecialConditionsViewModel.ItemsCleared -= EditCustomerSpecialConditionsViewModel_ItemsCleared;

                // OwnerForm is cleared before the view model is disposed so it no longer holds a
                // reference to this control.
                EditCustomerSpecialConditionsViewModel.OwnerForm = null;
                EditCustomerSpecialConditionsViewModel.Dispose();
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
            this.ctlSpecialConditions = new Presentation.Forms.FormElementHost();
            this.SuspendLayout();
            // 
            // ctlSpecialConditions
            // 
            this.ctlSpecialConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlSpecialConditions.Location = new System.Drawing.Point(0, 0);
            this.ctlSpecialConditions.Name = "ctlSpecialConditions";
            this.ctlSpecialConditions.Size = new System.Drawing.Size(923, 399);
            this.ctlSpecialConditions.TabIndex = 0;
            this.ctlSpecialConditions.Child = null;
            // 
            // SpecialConditionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.ctlSpecialConditions);
            this.Name = "SpecialConditionsControl";
            this.Size = new System.Drawing.Size(923, 399);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Its Child stays null from the designer until InitializeElementHost puts the WPF editor
        /// in it.
        /// </summary>
        private Presentation.Forms.FormElementHost ctlSpecialConditions;
    }

    public partial class SpecialConditionsControl : ControlPanelUserControlBase
    {
        /// <summary>
        /// This one view model is used for the control's whole lifetime, by the UI thread and by
        /// the thread-pool work item queued in OnAfterPopulateCustomerInfo.
        /// </summary>
        private readonly Client.Common.ViewModels.Customer.EditCustomerSpecialConditionsViewModel EditCustomerSpecialConditionsViewModel;

        public SpecialConditionsControl()
        {
            InitializeComponent();

            EditCustomerSpecialConditionsViewModel = new Client.Common.ViewModels.Customer.EditCustomerSpecialConditionsViewModel();
            // This must follow InitializeComponent, which creates ctlSpecialConditions, and the
            // view model creation, because it binds and subscribes to both.
            InitializeSpecialConditions();
        }

        #region Events

        /// <summary>
        /// This handles both ItemsSaved and ItemsPopulated. Invoke runs the refresh on the
        /// control's UI thread and waits for it, and the early return avoids calling Invoke on a
        /// disposed control.
        /// </summary>
        private void EditCustomerSpecialConditionsViewModel_ItemsChangedHighlight(object sender, EventArgs e)
        {
            if (IsDisposed) return;

            Invoke(new Action(ApplySpecialConditionPageHighlight));
        }

        private void EditCustomerSpecialConditionsViewModel_ItemsCleared(object sender, EventArgs e)
        {
            if (IsDisposed) return;

            // This does the same refresh as the saved/populated handler but goes through the
            // InvokeExpression extension.
            this.InvokeExpression(() =>
            {
                ApplySpecialConditionPageHighlight();
            });
        }

        /// <summary>
        /// Relays the view model's state change through the base class's NotifyStateChange.
        /// </summary>
        private void CustomerLocationSpecialConditionViewModel_NotifyStateChange(object sender, EventArgs e)
        {
            NotifyStateChange();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The check is queued only while customer data is not yet lazily loaded and at least one
        /// ID is positive, so customer 0 with location 0 queues nothing. The IDs are copied into
        /// locals so the work item queries the pair that was current when it was queued.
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
                    //Queue a sub task to get special conditions
                    System.Threading.ThreadPool.QueueUserWorkItem(delegate (Object state)
                    {
                        // Any exception from the check is published instead of escaping, because
                        // an unhandled exception on a thread-pool thread ends the process.
                        try
                        {
                            var hasSpecialConditions =
                                EditCustomerSpecialConditionsViewModel.GetCustomerSpecialConditionExists(customerId, locationId);

                            // The result is dropped if lazy loading has happened since, or if
                            // either ID changed. For example, if the user moved from customer 5 to
                            // customer 6 during the query, the answer for 5 is not shown.
                            if (!IsCustomerDataLazyLoaded && this.CustomerID == customerId && this.LocationID == locationId)
                            {
                                // True gives the Error highlight and false gives Info, the same
                                // mapping ApplySpecialConditionPageHighlight uses.
                                if (hasSpecialConditions)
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
        /// Builds a customer model that carries only the new ID and wraps it as ActiveCustomer; no
        /// other customer fields are filled in here.
        /// </summary>
        protected override void OnCustomerIDChanged()
        {
            base.OnCustomerIDChanged();
            var customer = new Shared.Models.Customer
            {
                CustomerID = CustomerID
            };

            EditCustomerSpecialConditionsViewModel.ActiveCustomer =
                new Client.ViewModels.Customers.CustomerViewModel(customer);
        }

        /// <summary>
        /// Builds a location model that carries only the new ID and wraps it as ActiveLocation.
        /// </summary>
        protected override void OnLocationIDChanged()
        {
            base.OnLocationIDChanged();
            var location = new Shared.Models.Location
            {
                LocationID = LocationID
            };

            EditCustomerSpecialConditionsViewModel.ActiveLocation =
                new Client.ViewModels.Locations.LocationViewModel(location);
        }

        private void InitializeSpecialConditions()
        {
            // OwnerForm is set before the editor is bound to the view model.
            this.EditCustomerSpecialConditionsViewModel.OwnerForm = this;
            this.InitializeElementHost(this.EditCustomerSpecialConditionsViewModel);

            this.EditCustomerSpecialConditionsViewModel.NotifyStateChange +=
                CustomerLocationSpecialConditionViewModel_NotifyStateChange;

            this.EditCustomerSpecialConditionsViewModel.ItemsSaved +=
                EditCustomerSpecialConditionsViewModel_ItemsChangedHighlight;


            this.EditCustomerSpecialConditionsViewModel.ItemsPopulated +=
                EditCustomerSpecialConditionsViewModel_ItemsChangedHighlight;

            this.EditCustomerSpecialConditionsViewModel.ItemsCleared +=
                EditCustomerSpecialConditionsViewModel_ItemsCleared;
        }


        /// <summary>
        /// Throws ArgumentNullException when viewModel is null. Otherwise it puts a new editor in
        /// place of any existing child, so a second call discards the first editor and its binding.
        /// </summary>
        internal void InitializeElementHost(ViewModels.IUmsViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }

            this.ctlSpecialConditions.Child = new Client.Common.Controls.Customer.EditCustomerSpecialConditionsControl();
            ((System.Windows.FrameworkElement)this.ctlSpecialConditions.Child).DataContext = viewModel;
        }

        /// <summary>
        /// If AllItems is empty the highlight is Info; with one or more items it is Error.
        /// </summary>
        private void ApplySpecialConditionPageHighlight()
        {
            if (!EditCustomerSpecialConditionsViewModel.CustomerLocationSpecialConditions.AllItems.Any())
                SetTabPageHighlight(Skins.HighlightType.Info);
            else
                SetTabPageHighlight(Skins.HighlightType.Error);
        }

        protected override void LoadCustomerDataCore()
        {
            base.LoadCustomerDataCore();

            // Fills the view model only after the base class has finished its own load.
            PopulateSpecialConditions();
        }

        private void PopulateSpecialConditions()
        {
            EditCustomerSpecialConditionsViewModel.Populate();
        }

        internal bool IsValidSpecialConditions()
        {
            if (!EditCustomerSpecialConditionsViewModel.GetIsValid())
            {
                // When validation fails, the panel switches to the special-conditions tab before
                // false is returned.
                CustomerControlPanel.tabControlPanel.SelectedTab = CustomerControlPanel.tpgSpecialConditions;
                return false;
            }

            return true;
        }

        internal void SaveSpecialCondtions()
        {
            // Save runs only after customer data has been lazily loaded and while no populate is
            // in progress, so a view model that was never loaded or is mid-load is never saved.
            if (!IsCustomerDataLazyLoaded || EditCustomerSpecialConditionsViewModel.IsPopulating) return;

            EditCustomerSpecialConditionsViewModel.Save();
        }


        internal void ClearSpecialConditions()
        {
            // Unlike SaveSpecialCondtions, this calls Clear without checking lazy-load or populate
            // state.
            EditCustomerSpecialConditionsViewModel.Clear();
        }

        #endregion
    }
}
