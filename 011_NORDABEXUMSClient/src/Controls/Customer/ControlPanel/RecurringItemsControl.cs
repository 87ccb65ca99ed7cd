/*
 * Shows a customer's recurring item associations by hosting a WPF editor inside the WinForms
 * control panel, with an EditCustomerRecurringItemsViewModel as its data context. Customer and
 * location ID changes are pushed into the view model, and loading calls Populate. View model
 * events forward state changes and refresh the tab highlight. After customer info is populated, a
 * background check sets the highlight without loading the items and drops stale results. Saving
 * runs only once the data has been lazy loaded, and disposal unhooks every event that construction
 * subscribed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Customer;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.ExceptionManager;
using HighlightType = NORDABEX.UMS.Skins.HighlightType;

namespace NORDABEX.UMS.Client.Controls.Customer.ControlPanel;

public class RecurringItemsControl : ControlPanelUserControlBase
{
    private FormElementHost ctlRecurringItems;
    private readonly EditCustomerRecurringItemsViewModel EditCustomerRecurringItemsViewModel;

    /// <summary>
    /// InitializeComponent must run first because InitializeRecurringItems places the WPF editor
    /// into ctlRecurringItems, and the view model must exist before it is wired.
    /// </summary>
    public RecurringItemsControl() : base()
    {
        InitializeComponent();
        EditCustomerRecurringItemsViewModel = new();
        InitializeRecurringItems();
    }

    private void InitializeComponent()
    {
        ctlRecurringItems = new FormElementHost();
        SuspendLayout();
        ctlRecurringItems.Dock = DockStyle.Fill;
        ctlRecurringItems.Location = new Point(0, 0);
        ctlRecurringItems.Name = "ctlRecurringItems";
        ctlRecurringItems.Size = new Size(923, 399);
        ctlRecurringItems.TabIndex = 0;
        ctlRecurringItems.Child = null;
        AutoScaleDimensions = new SizeF(6.0f, 13.0f);
        Controls.Add(ctlRecurringItems);
        Name = "RecurringItemsControl";
        Size = new Size(923, 399);
        ResumeLayout(false);
    }

    /// <summary>
    /// Events raised after the control is disposed are ignored; otherwise the highlight is
    /// recomputed from the current association list.
    /// </summary>
    private void EditCustomerRecurringItemsViewModel_ItemsChangedHighlight(object? sender, EventArgs e)
    {
        if (IsDisposed)
        {
            return;
        }
        this.InvokeExpression(() => ApplyRecurringPageHighlight());
    }

    private void EditCustomerRecurringItemsViewModel_ItemsCleared(object sender, EventArgs e)
    {
        if (IsDisposed)
        {
            return;
        }
        this.InvokeExpression(() => ApplyRecurringPageHighlight());
    }

    private void RecurringItemsViewModel_NotifyStateChange(object sender, EventArgs e) => NotifyStateChange();

    /// <summary>
    /// The IDs are copied before queuing so the worker can tell whether the panel moved on.
    /// Example: a check started for customer 10 is ignored if CustomerID has become 11 before the
    /// query returns.
    /// </summary>
    internal override void OnAfterPopulateCustomerInfo()
    {
        base.OnAfterPopulateCustomerInfo();
        var customerId = CustomerID;
        var locationId = LocationID;
        if (IsCustomerDataLazyLoaded)
        {
            return;
        }
        // The check is skipped only when neither ID is positive; a positive location alone is
        // enough.
        if (customerId <= 0 && locationId <= 0)
        {
            return;
        }
        ThreadPool.QueueUserWorkItem(state =>
        {
            try
            {
                var recurringItemAssociationExists = EditCustomerRecurringItemsViewModel.GetRecurringItemAssociationExists(customerId, locationId);
                if (IsCustomerDataLazyLoaded || this.CustomerID != customerId || this.LocationID != locationId)
                {
                    return;
                }
                if (recurringItemAssociationExists)
                {
                    this.InvokeExpression(() => SetTabPageHighlight(HighlightType.PartialFill));
                }
                else
                {
                    this.InvokeExpression(() => SetTabPageHighlight(HighlightType.Unfilled));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are published rather than rethrown, because an unhandled exception on
                // a thread-pool thread ends the process.
                Publisher.Publish(ex);
            }
        });
    }

    protected override void OnCustomerIDChanged()
    {
        base.OnCustomerIDChanged();
        // Only the ID is set on this model; it tells the view model which customer is active.
        NORDABEX.UMS.Shared.Models.Customer customer = new()
        {
            CustomerID = CustomerID
        };
        EditCustomerRecurringItemsViewModel.ActiveCustomer = new CustomerViewModel(customer);
    }

    protected override void OnLocationIDChanged()
    {
        base.OnLocationIDChanged();
        NORDABEX.UMS.Shared.Models.Location location = new()
        {
            LocationID = LocationID
        };
        EditCustomerRecurringItemsViewModel.ActiveLocation = new LocationViewModel(location);
    }

    private void InitializeRecurringItems()
    {
        EditCustomerRecurringItemsViewModel.OwnerForm = this;
        InitializeElementHost(EditCustomerRecurringItemsViewModel);
        EditCustomerRecurringItemsViewModel.NotifyStateChange += RecurringItemsViewModel_NotifyStateChange;
        EditCustomerRecurringItemsViewModel.ItemsSaved += EditCustomerRecurringItemsViewModel_ItemsChangedHighlight;
        EditCustomerRecurringItemsViewModel.ItemsPopulated += EditCustomerRecurringItemsViewModel_ItemsChangedHighlight;
        EditCustomerRecurringItemsViewModel.ItemsCleared += EditCustomerRecurringItemsViewModel_ItemsCleared;
    }

    private void InitializeElementHost(IUmsViewModel viewModel)
    {
        if (viewModel is null)
        {
            throw new ArgumentNullException(nameof(viewModel));
        }

        // Each call replaces any existing child with a new WPF editor and binds it to the given
        // view model through DataContext.
        ctlRecurringItems.Child = new EditCustomerRecurringItemsControl();
        ((System.Windows.FrameworkElement)ctlRecurringItems.Child).DataContext = viewModel;
    }

    /// <summary>
    /// Uses PartialFill when at least one association exists, and Unfilled otherwise.
    /// </summary>
    private void ApplyRecurringPageHighlight()
    {
        if (EditCustomerRecurringItemsViewModel.RecurringItemAssociations.AllItems.Any())
        {
            SetTabPageHighlight(HighlightType.PartialFill);
        }
        else
        {
            SetTabPageHighlight(HighlightType.Unfilled);
        }
    }

    protected override void LoadCustomerDataCore()
    {
        base.LoadCustomerDataCore();
        PopulateRecurringItems();
    }

    private void PopulateRecurringItems() => EditCustomerRecurringItemsViewModel.Populate();

    internal bool IsValidRecurringItems()
    {
        if (!EditCustomerRecurringItemsViewModel.GetIsValid())
        {
            // Switches the panel to the recurring items tab so the invalid entries are visible
            // before false is returned.
            CustomerControlPanel.tabControlPanel.SelectedTab = CustomerControlPanel.tpgRecurringItems;
            return false;
        }
        return true;
    }

    internal void SaveRecurringItems()
    {
        // Saving is skipped unless the data was lazy loaded and no Populate is in progress, so
        // Save does not run on a list still being filled.
        if (!IsCustomerDataLazyLoaded || EditCustomerRecurringItemsViewModel.IsPopulating)
        {
            return;
        }
        EditCustomerRecurringItemsViewModel.Save();
    }


    internal void ClearRecurringItems() => EditCustomerRecurringItemsViewModel.Clear();

    /// <summary>
    /// Unhooks the handlers and clears the view model's link to this control before disposing the
    /// view model.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (disposing)
        {
            EditCustomerRecurringItemsViewModel.NotifyStateChange -= RecurringItemsViewModel_NotifyStateChange;
            EditCustomerRecurringItemsViewModel.ItemsSaved -= EditCustomerRecurringItemsViewModel_ItemsChangedHighlight;
            EditCustomerRecurringItemsViewModel.ItemsPopulated -= EditCustomerRecurringItemsViewModel_ItemsChangedHighlight;
            EditCustomerRecurringItemsViewModel.ItemsCleared -= EditCustomerRecurringItemsViewModel_ItemsCleared;
            EditCustomerRecurringItemsViewModel.OwnerForm = null;
            EditCustomerRecurringItemsViewModel.Dispose();
        }
    }
}
