/*
 * Backs a form that lists the UDC values attached to one inventory item, filterable by Caption and
 * Value, and lets the user add, edit or delete them. The constructor fetches the company's
 * mandatory default UDCs once. Load then pulls the item's UDCs from the remote inventory service
 * and compares their captions with that mandatory list. Add and Edit open windows through the
 * current MDI host and reload afterwards, while Delete refuses mandatory rows. The mandatory check
 * sets ErrorMissingMandatoryUDC and feeds the indexer, which reports the missing captions as a
 * validation message.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory
{
    public class SetupInventoryItemUDCViewModel : FormViewModelBase
    {
        #region Fields

        ObservableCollectionFilterConditionsViewModel<InventoryItemUDCViewModel> itemUDCs;
        Shared.Models.Inventory.InventoryItem currentInventoryItem;
        /// <summary>
        /// Fetched once in the constructor and not refreshed by Load, so changes to the mandatory
        /// set only show up in a new instance.
        /// </summary>
        List<Shared.Models.UDC> mandatoryDefaultUDCs;
        private bool missingMandatoryUDC;
        /// <summary>
        /// Text built by IsMissingMandatoryUDC, with one line per missing caption, and returned by
        /// the indexer while the error flag is set.
        /// </summary>
        string missingMandatoryUDCs = "";

        #endregion Fields

        #region Constructors

        public SetupInventoryItemUDCViewModel(NORDABEX.UMS.Shared.Models.Inventory.InventoryItem inventoryItem)
        {
            currentInventoryItem = inventoryItem;
            // This call sits outside any try block, so a failure here throws out of the
            // constructor. It must come before Load, which checks the item's rows against this
            // list.
            var mandatoryUDCs = RemoteObjects.Invoke<IInventory, ModelCollection<UDC>>(objInventory => objInventory.ListMandatoryDefaultUDCs(currentInventoryItem.Company.CompanyID));
            mandatoryDefaultUDCs = mandatoryUDCs.ToList();
            Load();
            AddCommand = new DelegateCommand(Add, CanAdd);
            EditCommand = new DelegateCommand(Edit, CanEdit);
            DeleteCommand = new DelegateCommand(Delete, CanDelete);
        }

        #endregion Constructors

        #region Commands

        public ICommand AddCommand { get; private set; }
        public ICommand EditCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }

        #endregion Commands

        #region Properties

        public ObservableCollectionFilterConditionsViewModel<InventoryItemUDCViewModel> ItemUDCs
        {
            get { return itemUDCs; }
            // The setter raises no change notification; Load and the command methods raise it
            // explicitly after rebuilding the list.
            set
            {
                if (itemUDCs != value)
                {
                    itemUDCs = value;
                }
            }
        }

        public bool ErrorMissingMandatoryUDC
        {
            get { return missingMandatoryUDC; }
            set
            {
                if (missingMandatoryUDC != value)
                {
                    OnPropertyChanging(nameof(ErrorMissingMandatoryUDC));
                    missingMandatoryUDC = value;
                    OnPropertyChanged(nameof(ErrorMissingMandatoryUDC));
                }
            }
        }
        #endregion Properties

        #region Public Methods

        public void Load()
        {
            try
            {
                using (this.DeferUpdate())
                {
                    ItemUDCs = null;
                    ErrorMissingMandatoryUDC = false;

                    // The Select runs inside the remote lambda, so each returned model is wrapped
                    // in a row view model before it reaches the list.
                    var data = RemoteObjects.Invoke<IInventory, IEnumerable<InventoryItemUDCViewModel>>(r => r.ListInventoryItemUDCsByInventoryItem(currentInventoryItem.InventoryItemID)
                                                          .Select(o => new InventoryItemUDCViewModel(o)));
                    itemUDCs = new ObservableCollectionFilterConditionsViewModel<InventoryItemUDCViewModel>();
                    itemUDCs.AllItems.AddRange(data);
                    itemUDCs.AddFilterField("Caption", "Caption");
                    itemUDCs.AddFilterField("Value", "Value");
                    // Selecting the first row makes Edit and Delete available right after loading.
                    // With no rows, nothing is selected here.
                    if (ItemUDCs.AllItems.Count != 0)
                    {
                        ItemUDCs.SelectedItem = ItemUDCs.AllItems.First();
                    }
                    OnPropertyChanged(() => ItemUDCs);
                    // Must run after itemUDCs is filled, because the check scans its AllItems.
                    ErrorMissingMandatoryUDC = IsMissingMandatoryUDC();

                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Publisher.Publish(ex);
                // A null list makes CanEdit and CanDelete return false, which disables both
                // commands.
                ItemUDCs = null;
            }
        }

        public bool CanAdd()
        {
            return true;
        }

        public void Add()
        {
            var currentMDI = AccessManager.CUSIMDI;
            // Without an MDI host no window opens and no reload happens.
            if (currentMDI == null) return;
            currentMDI.UmsExtendedMethods.ShowUDCWindow(currentMDI.ActiveMdiChild, currentInventoryItem);
            Load();
            OnPropertyChanged(() => ItemUDCs);
        }

        public bool CanEdit()
        {
            return ItemUDCs != null && ItemUDCs.SelectedItem != null;
        }

        public void Edit()
        {
            var currentMDI = AccessManager.CUSIMDI;
            if (currentMDI == null) return;
            currentMDI.UmsExtendedMethods.ShowEditUDCWindow(currentMDI.ActiveMdiChild, ItemUDCs.SelectedItem.Model.InventoryItemUDCID);
            Load();
            OnPropertyChanged(() => ItemUDCs);
        }

        public bool CanDelete()
        {
            return ItemUDCs != null && ItemUDCs.SelectedItem != null;
        }

        public void Delete()
        {
            if (ItemUDCs.SelectedItem != null)
            {
                try
                {
                    // Mandatory rows are blocked on the client with an error message. Only
                    // non-mandatory rows reach the remote delete, after which the list is reloaded
                    // from the server.
                    if(!ItemUDCs.SelectedItem.IsMandatory) { 
                        RemoteObjects.Invoke<IInventory>(r => r.DeleteInventoryItemUDC(ItemUDCs.SelectedItem.Model));
                        ItemUDCs.AllItems.Remove(ItemUDCs.SelectedItem);
                        Load();
                        OnPropertyChanged(() => ItemUDCs);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(Globalization.GetMessage(((int)ControlEnumerations.ClientExceptionName.Error_Deleting_Mandatory_UDC).ToString()),
                            "Inventory Item UDC",
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    }

                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    // Only FacadeException is caught and its message shown; any other exception
                    // leaves the method.
                    System.Windows.MessageBox.Show(ex.Message, "Inventory Item UDC",
                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error); // Friendly Message
                }
            }
        }

        public override string this[string columnName]
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // Validation hook: for the ErrorMissingMandatoryUDC property, or an empty name, it
                // returns the missing-caption text when the flag is set. Every other property gets
                // an empty string, which means no error.
                if (columnName.Equals(nameof(ErrorMissingMandatoryUDC)) || string.IsNullOrEmpty(columnName))
                {
                    if (ErrorMissingMandatoryUDC)
                    {
                        sb.AppendLine(missingMandatoryUDCs);
                    }
                    return sb.ToString();
                }

                return string.Empty;
            }
        }

        #endregion Public Methods

        #region Private Methods
        private bool IsMissingMandatoryUDC()
        {
            StringBuilder sb = new StringBuilder();
            bool ret = false;
            foreach(var udc in mandatoryDefaultUDCs) { 
                // Captions are matched by exact text. Example: mandatory captions A and B with
                // only A present sets ret to true and produces one message line ending in B.
                if(!itemUDCs.AllItems.Any(x=>x.Caption == udc.Caption))
                {
                    ret = true;
                    sb.AppendLine(Globalization.GetMessage(((int)ControlEnumerations.ClientExceptionName.Error_Missing_Mandatory_UDC).ToString()) + udc.Caption);
                }
            }
            missingMandatoryUDCs = sb.ToString();
            return ret;
        }
        #endregion

    }

}
