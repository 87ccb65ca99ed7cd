/*
 * Holds one task of a service order for editing: the chosen service, the service order code, the
 * cost, the comments, the open state and the inventory items that can be attached. The constructor
 * wraps the model's service, code and items in their own view models. On a new task whose amount
 * was never edited, selecting a code copies that code's cost into the model. Change tracking,
 * error state, notifications and the validation switch are all passed down to the item rows. The
 * indexer adds task-level checks, and GetTaskCopyWithSelectedItems builds a detached task that
 * carries only the selected items.
 */
using System;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ServiceOrders;



namespace NORDABEX.UMS.Client.ViewModels.ServiceOrders
{
    [Serializable]
    public class ServiceOrderTaskViewModel : ViewModelBase<ServiceOrderTask>, IExpandable, IDisplayName
    {
        /// <summary>
        /// ValidateData adds this message under both ServiceID and ServiceOrderCodeID when
        /// HasUniqueException is set and both IDs are positive.
        /// </summary>
        private const string _uniqueMsg = "A task with the same Service and Service order code exists. Please review the data entered.";

        private ServiceViewModel _service;

        private ServiceOrderCodeViewModel _serviceOrderCode;

        /// <summary>
        /// The tax figure is held only in the view model and is never written to the model.
        /// </summary>
        private decimal _taxAmount;

        private bool _isExpanded;

        bool _isCalculatingTax;

        /// <summary>
        /// Backing store for Items; it stays null when the model had no inventory item list, so
        /// HasDevices and the change and error aggregations check for null first.
        /// </summary>
        ServiceOrderTaskInventoryItemViewModelCollection _items;

        /// <summary>
        /// Changed only while the task is open, through either the IsCompleting setter or
        /// CompleteInternal.
        /// </summary>
        bool _isCompleting;

        /// <summary>
        /// Set from inside the assembly; ValidateData reads it to decide whether to add the
        /// duplicate-task message.
        /// </summary>
        bool _hasUniqueException = false;

        public ServiceOrderTaskViewModel(ServiceOrderTask model) : base(model)
        {
            // A task without a positive ID is treated as new and is forced open.
            if (this.Model.ServiceOrderTaskID <= 0)
            {
                Model.IsOpen = true;
            }
            // The expanded state starts equal to the open state, so closed tasks start collapsed.
            _isExpanded = Model.IsOpen;
            _service = new ServiceViewModel(model.Service);
            _serviceOrderCode = new ServiceOrderCodeViewModel(model.ServiceOrderCode);
            // Items is left null when the model has no inventory item list, and HasDevices reports
            // that case as having no devices.
            if (model.InventoryItems != null)
            {
                this.Items = new ServiceOrderTaskInventoryItemViewModelCollection(model.InventoryItems);
            }
        }

        public int ServiceOrderTaskID
        {
            get { return this.Model.ServiceOrderTaskID; }
            set
            {
                if (this.Model.ServiceOrderTaskID != value)
                {
                    this.Model.ServiceOrderTaskID = value;
                    this.OnPropertyChanged(() => this.ServiceOrderTaskID);
                }
            }
        }

        public string Description
        {
            get { return this.Model.Description; }
            set
            {
                if (this.Model.Description != value)
                {
                    this.Model.Description = value;
                    this.OnPropertyChanged(() => this.Description);
                }
            }
        }

        public int ServiceOrderCodeID
        {
            get
            {
                // Returns -1 when no code is set. ValidateData flags a missing code only for an ID
                // of 0, so the -1 case raises no "select a code" error.
                if (this.ServiceOrderCode == null)
                {
                    return -1;
                }
                else
                {
                    return this.ServiceOrderCode.ServiceOrderCodeID;
                }
            }
            set
            {
                // This changes the ID on the wrapped code view model, which writes it into that
                // code's model instead of swapping in another code. When no code is set, the value
                // is dropped.
                if (this.ServiceOrderCode != null)
                {
                    if (this.ServiceOrderCode.ServiceOrderCodeID != value)
                    {
                        this.ServiceOrderCode.ServiceOrderCodeID = value;
                        this.OnPropertyChanged(() => this.ServiceOrderCodeID);
                    }
                }
            }
        }

        public int ServiceID
        {
            get
            {
                // Returns -1 when no service is set, in the same way as ServiceOrderCodeID.
                if (this.Service == null)
                {
                    return -1;
                }
                else
                {
                    return this.Service.ServiceID;
                }
            }
            set
            {
                if (this.Service != null)
                {
                    if (this.Service.ServiceID != value)
                    {
                    }

                }
            }
        }

        public ServiceViewModel Service
        {
            get { return this._service; }
            set
            {
                // Null is ignored, so once a service is set it cannot be cleared through this
                // setter.
                if (value == null)
                {
                    return;
                }

                if (this._service != value)
                {
                    // A different wrapper around an equal model counts as no change, and neither
                    // the model nor any notification is touched.
                    if (this._service == null || value == null || !value.Model.Equals(this._service.Model))
                    {
                        this._service = value;
                        // The model's navigation property follows the chosen wrapper.
                        // Notifications also go out for ServiceID and DisplayName, which read the
                        // service, and for Amount.
                        this.Model.Service = value == null ? null : value.Model;
                        this.OnPropertyChanged(() => this.Service);
                        this.OnPropertyChanged(() => this.ServiceID);
                        this.OnPropertyChanged(() => this.DisplayName);
                        this.OnPropertyChanged(() => this.Amount);
                    }
                }
            }
        }

        public ServiceOrderCodeViewModel ServiceOrderCode
        {
            get { return this._serviceOrderCode; }
            set
            {
                if (value == null)
                {
                    return;
                }

                if (this._serviceOrderCode != value)
                {
                    if (this._serviceOrderCode == null || value == null || !value.Model.Equals(this._serviceOrderCode.Model))
                    {
                        // The code's WorkOrderCost becomes the default cost only for an unsaved
                        // task (ID 0) whose Amount was never set. For example, picking a code
                        // costing 40 on a new task sets Amount to 40. Once the user has entered
                        // 55, a later code change keeps 55.
                        if (this.ServiceOrderTaskID == 0 && !IsAmountChanged)
                        {
                            this.Model.Cost = value != null ? value.Model.WorkOrderCost : 0;
                        }
                        this._serviceOrderCode = value;
                        // Keeps the model's code object in step with the selected wrapper, then
                        // notifies every property derived from the code, plus Amount.
                        this.Model.ServiceOrderCode = value == null ? null : value.Model;
                        this.OnPropertyChanged(() => this.ServiceOrderCode);
                        this.OnPropertyChanged(() => this.ServiceOrderCodeID);
                        this.OnPropertyChanged(() => this.DisplayName);
                        this.OnPropertyChanged(() => this.Amount);
                    }
                }
            }
        }

        public string ServiceName
        {
            get
            {
                if (this.Service == null)
                {
                    // Placeholder text shown when no service is chosen; it also flows into
                    // DisplayName.
                    return "Select Service";
                }

                return this.Service.ServiceName;
            }
        }

        public string ServiceOrderCodeDescription
        {
            get
            {
                if (this.ServiceOrderCode == null)
                {
                    // Placeholder text shown when no code is chosen; it also flows into
                    // DisplayName.
                    return "Select Code";
                }
                return this.ServiceOrderCode.Description;
            }
        }

        /// <summary>
        /// Becomes true on the first Amount assignment and is never reset in this class. The
        /// ServiceOrderCode setter checks it before overwriting the cost.
        /// </summary>
        bool IsAmountChanged { get; set; }

        public decimal Amount
        {
            get { return this.Model.Cost; }
            set
            {
                // Any assignment marks the amount as edited, even one that repeats the current
                // value.
                if (!this.IsAmountChanged)
                {
                    this.IsAmountChanged = true;
                }

                if (this.Model.Cost != value)
                {
                    this.Model.Cost = value;
                    this.OnPropertyChanged(() => this.Amount);
                }
            }
        }


        public decimal TaxAmount
        {
            get { return this._taxAmount; }
            set
            {
                if (this._taxAmount != value)
                {
                    this._taxAmount = value;
                    this.OnPropertyChanged(() => this.TaxAmount);
                }
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this._isExpanded;
            }
            set
            {
                if (this._isExpanded != value)
                {
                    this._isExpanded = value;
                    this.OnPropertyChanged(() => this.IsExpanded, true);
                }
            }
        }

        public string DisplayName
        {
            get
            {
                // Joins the two texts, for example "Select Service - Select Code" for a blank
                // task. This is why the Service and ServiceOrderCode setters notify DisplayName.
                return string.Format("{0} - {1}", ServiceName, ServiceOrderCodeDescription);
            }
        }

        public bool IsCalculatingTax
        {
            get { return this._isCalculatingTax; }
            set
            {
                if (this._isCalculatingTax != value)
                {
                    this._isCalculatingTax = value;
                    this.OnPropertyChanged(() => this.IsCalculatingTax);
                }
            }
        }

        public ServiceOrderTaskInventoryItemViewModelCollection Items
        {
            get
            {
                return this.ItemsCore;
            }
            set
            {
                // Assigning through Items notifies both Items and HasDevices. ItemsCore stores the
                // value without notifying, and AddItems uses it before raising its own
                // notifications.
                if (this.ItemsCore != value)
                {
                    this.ItemsCore = value;
                    this.OnPropertyChanged(() => this.Items);
                    this.OnPropertyChanged(() => this.HasDevices);
                }
            }
        }

        private ServiceOrderTaskInventoryItemViewModelCollection ItemsCore
        {
            get
            {
                return this._items;
            }
            set
            {
                if (this._items != value)
                {
                    this._items = value;
                }
            }
        }

        public string OpenComment
        {
            get { return this.Model.OpenComment; }
            set
            {
                if (this.Model.OpenComment != value)
                {
                    this.Model.OpenComment = value;
                    this.OnPropertyChanged(() => this.OpenComment);
                }
            }
        }

        public string CloseComment
        {
            get { return this.Model.CloseComment; }
            set
            {
                if (this.Model.CloseComment != value)
                {
                    this.Model.CloseComment = value;
                    this.OnPropertyChanged(() => this.CloseComment);
                }
            }
        }

        public bool IsOpen
        {
            get { return this.Model.IsOpen; }
            set
            {
                if (this.Model.IsOpen != value)
                {
                    this.Model.IsOpen = value;
                    this.OnPropertyChanged(() => this.IsOpen);
                }
            }
        }

        /// <summary>
        /// Gives a tri-state select-all value: false when no row is selected (including an empty
        /// list), true when every row is, and null for a mix. For example, 1 of 3 selected gives
        /// null.
        /// </summary>
        public bool? IsSelectAll
        {
            get
            {
                int total = this.Items.Where(p => p.IsSelected).Count();
                if (total == 0)
                    return false;
                if (total == this.Items.Count)
                    return true;
                else
                    return null;
            }
            set
            {
                // Setting true or false pushes that state to every row. Setting null from a true
                // or false state changes no rows and only renotifies.
                if (this.IsSelectAll != value)
                {
                    if (value.HasValue)
                    {
                        this.Items.Do(p => p.IsSelected = value.Value);
                    }
                    this.OnPropertyChanged(() => this.IsSelectAll);
                }
            }
        }

        public bool HasDevices
        {
            get
            {
                // False both when Items is null and when it is empty.
                return this.Items != null && this.Items.Count > 0;
            }
        }

        public bool IsCompleting
        {
            get { return this._isCompleting; }
            set
            {
                if (this._isCompleting != value)
                {
                    // While the task is closed the field keeps its value, but the notification is
                    // still raised.
                    if (IsOpen)
                    {
                        this._isCompleting = value;
                    }
                    this.OnPropertyChanged(() => this.IsCompleting);
                }
            }
        }

        #region Methods
        public override bool HasChanges
        {
            get
            {
                // The task counts as changed if it or any item row has changes.
                bool value = base.HasChanges;
                if (this.Items != null)
                {
                    value |= this.Items.Any(p => p.HasChanges);
                }
                return value;
            }
        }

        public override bool HasErrors
        {
            get
            {
                // The task counts as having errors if it or any item row reports errors.
                bool value = base.HasErrors;
                if (this.Items != null)
                {
                    value |= this.Items.Any(p => p.HasErrors);
                }
                return value;
            }
        }

        public override void ResetHasChanges()
        {
            // Item rows are reset before the task's own change state.
            if (this.Items != null)
            {
                this.Items.Do(p => p.ResetHasChanges());
            }
            base.ResetHasChanges();
        }

        public override void NotifyAllPropertiesChanged()
        {
            // The task's own notifications go out before each item row renotifies.
            base.NotifyAllPropertiesChanged();
            if (this.Items != null)
            {
                this.Items.Do(p => p.NotifyAllPropertiesChanged());
            }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;
                if (this.Items != null)
                {
                    // The same switch is applied to each item row, so validation is turned on or
                    // off for the task and its rows together.
                    this.Items.Do(p => p.IsDataAnnotationValidationEnabled = value);
                }
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Every column lookup goes through ValidateData, which adds the task-level rules
                // to the base result.
                return ValidateData(columnName);
            }
        }


        internal bool HasUniqueException { get => _hasUniqueException; set => _hasUniqueException = value; }

        internal void CompleteInternal(bool isCompleting)
        {
            // Unlike the IsCompleting setter, nothing is raised here unless the task is open and
            // the value really changes.
            if (IsOpen && _isCompleting != isCompleting)
            {
                _isCompleting = isCompleting;
                this.OnPropertyChanged(() => this.IsCompleting, true);
            }
        }

        public void AddItems(ModelCollection<ServiceOrderTaskInventoryItem> items)
        {
            // Replaces the model's item list. Null clears the rows; otherwise every model item
            // gets a fresh row view model. Selections therefore restart from each item's task ID
            // instead of carrying over from the old rows.
            this.Model.InventoryItems = items;
            if (items == null)
            {
                ItemsCore = null;
            }
            else
            {
                ItemsCore = new ServiceOrderTaskInventoryItemViewModelCollection(this.Model.InventoryItems);
            }
            this.OnPropertyChanged(() => this.Items, true);
            this.OnPropertyChanged(() => this.HasDevices, true);
        }

        public void OnItemSelected()
        {
            // Raises IsSelectAll so that a bound select-all control reads the tri-state value
            // again after a row's selection changes.
            this.OnPropertyChanged(() => this.IsSelectAll);
        }
        #endregion

        #region private Methods
        private string ValidateData(string columnName)
        {
            // While validation is disabled, returns null, meaning no error.
            if (!this.IsDataAnnotationValidationEnabled)
            {
                return null;
            }

            // A null or empty column name asks for every rule at once.
            bool validateAll = string.IsNullOrEmpty(columnName);

            string error = base[columnName];

            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(error))
            {
                sb.AppendInNewLine(error);
            }

            if (validateAll || columnName.Equals(nameof(ServiceID)))
            {
                // Only an ID of exactly 0 triggers this message; having no service at all yields
                // -1 and passes.
                if (this.ServiceID == 0)
                {
                    sb.AppendInNewLine("Please select a service");
                }
            }
            if (validateAll || columnName.Equals(nameof(ServiceOrderCodeID)))
            {
                if (this.ServiceOrderCodeID == 0)
                {
                    sb.AppendInNewLine("Please select a service order code");
                }
            }
            // With an empty column name both duplicate checks run, so the message appears twice in
            // the combined text.
            if (validateAll || columnName.Equals(nameof(ServiceID)))
            {
                if (this.HasUniqueException && this.ServiceID > 0 && this.ServiceOrderCodeID > 0)
                {
                    sb.AppendInNewLine(_uniqueMsg);
                }
            }
            if (validateAll || columnName.Equals(nameof(ServiceOrderCodeID)))
            {
                if (this.HasUniqueException && this.ServiceID > 0 && this.ServiceOrderCodeID > 0)
                {
                    sb.AppendInNewLine(_uniqueMsg);
                }
            }
            if (validateAll || columnName.Equals(nameof(Amount)))
            {
                // Zero is accepted; only negative amounts are rejected.
                if (this.Amount < 0)
                {
                    sb.AppendInNewLine("Please specify a positive value for Amount.");
                }
            }

            // Any error sets IsExpanded, so a task that fails validation is shown expanded.
            if (!sb.IsEmpty())
            {
                this.IsExpanded = true;
            }

            // When validation is enabled and no rule fails, nothing is appended and an empty
            // string is returned, not null.
            return sb.ToString();
        }

        #endregion

        #region internal Methods
        internal ServiceOrderTask GetTaskCopyWithSelectedItems()
        {
            // Builds a new task from the model's scalar fields, taking the IDs from the model's
            // own ServiceID and ServiceOrderCodeID fields. The Service and ServiceOrderCode
            // objects are not copied.
            ServiceOrderTask copy = new ServiceOrderTask();
            copy.ServiceOrderTaskID = this.Model.ServiceOrderTaskID;
            copy.Description = this.Model.Description;
            copy.ServiceOrderID = this.Model.ServiceOrderID;
            copy.ServiceID = this.Model.ServiceID;
            copy.ServiceOrderCodeID = this.Model.ServiceOrderCodeID;
            copy.Cost = this.Model.Cost;
            copy.TaskDate = this.Model.TaskDate;
            copy.OpenComment = this.Model.OpenComment;
            copy.CloseComment = this.Model.CloseComment;
            copy.IsOpen = this.Model.IsOpen;
            copy.RowVersion = this.Model.RowVersion;
            // Only rows with IsSelected set contribute their models. For example, 2 selected rows
            // out of 5 give a copy with 2 inventory items.
            copy.InventoryItems = this.Items.Where(p => p.IsSelected).Select(x => x.Model).ToModelCollection();
            return copy;
        }
        #endregion
    }
}
