/*
 * Drives a modal dialog that adds or edits one user-defined caption and value pair attached to an
 * inventory item. Each of the three static entry points builds an InventoryItemUDCWindow, makes a
 * new controller its DataContext and calls Initialize, which runs RefreshCore. It then shows the
 * window and returns the record ID only when the dialog reports true. RefreshCore loads either the
 * existing record or a blank one, choosing the item from the constructor argument or from the
 * first installation at a location, and offers only captions the item does not already use.
 * SelectedCaption and SelectedValue keep the view model in step with the selectors, and each
 * caption change reloads its value list from the server. PersistCore stamps item, UDC type and
 * company onto the model and sends it to be saved.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.UDCs;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using MsgBox = System.Windows.Forms.MessageBox;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// The two flags tell the modes apart: location-based add sets both true, item-based add sets
    /// only the edit flag, and opening an existing record clears both.
    /// </summary>
    public class InventoryItemUDCController : UmsPersistController<InventoryItemUDCViewModel>
    {
        #region Fields and Properties

        /// <summary>
        /// Inventory item UDC ID
        /// </summary>
        private int? inventoryItemUDCID;

        /// <summary>
        /// Items available at location
        /// </summary>
        private IEnumerable<InventoryItem> itemsAtLocation;

        /// <summary>
        /// Captions available for user
        /// </summary>
        private IEnumerable<string> captionsAvailable;

        /// <summary>
        /// Values available for selected caption.
        /// </summary>
        private IEnumerable<string> valuesAvailableForCaption;

        /// <summary>
        /// Selected Location ID
        /// </summary>
        private int? locationID;

        /// <summary>
        /// For new inventory item udc
        /// </summary>
        private bool newInventoryItemUDC;

        /// <summary>
        /// For edit inventory item udc
        /// </summary>
        private bool editInventoryItemUDC;

        /// <summary>
        /// Current item selection.
        /// </summary>
        private InventoryItem currentSelection;

        /// <summary>
        /// Caption of selected UDC.
        /// </summary>
        private string selectedCaption;

        /// <summary>
        /// Value of selected UDC.
        /// </summary>
        private string selectedValue;

        /// <summary>
        /// Add new UDC
        /// </summary>
        public ICommand ModifyAddUDCCommand
        {
            get
            {
                // A new command object is built on every read of the property, and CanAddNewUDC
                // lets it run at any time.
                return new DelegateCommand(AddNewUDC, CanAddNewUDC);
            }
        }

        /// <summary>
        /// Add New caption.
        /// </summary>
        public ICommand AddNewCaptionCommand
        {
            get
            {
                return new DelegateCommand(AddNewCaption);
            }
        }

        /// <summary>
        /// Add new value for caption.
        /// </summary>
        public ICommand AddNewValueForCaptionCommand
        {
            get
            {
                return new DelegateCommand(AddNewValueForCaption);
            }
        }

        /// <summary>
        /// Get items at location
        /// </summary>
        public IEnumerable<InventoryItem> ItemsAtLocation
        {
            get
            {
                return this.itemsAtLocation;
            }

            set
            {
            }
        }

        /// <summary>
        /// Raises a change notification only when a different collection reference is assigned.
        /// CurrentSelection and RefreshCore also write the backing field directly, without
        /// notification, before assigning the narrowed list through this setter.
        /// </summary>
        public IEnumerable<string> CaptionsAvailable
        {
            get { return captionsAvailable; }

            set
            {
                if (captionsAvailable != value)
                {
                    captionsAvailable = value;
                    OnPropertyChanged(() => CaptionsAvailable);
                }
            }
        }

        /// <summary>
        /// Caption of selected UDC.
        /// </summary>
        public string SelectedCaption
        {
            get { return selectedCaption; }

            set
            {
                // The early return needs both the stored caption and the view model to already
                // match. So assigning an unchanged caption still pushes it into a view model that
                // holds something else, and it still reloads the values.
                if (selectedCaption == value && ViewModel?.Caption == value)
                {
                    return;
                }

                if (ViewModel != null)
                {
                    ViewModel.Caption = value;
                }

                selectedCaption = value;

                // Every caption change costs one server call. The first value returned is then
                // selected through SelectedValue, so the view model's Value follows it, or becomes
                // null when the caption has no values.
                ValuesAvailableForCaption = RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory =>
                    {
                        return objInventory.ListValuesForCaption(selectedCaption, (int)UDCTypes.Inventory);
                    });

                SelectedValue = ValuesAvailableForCaption.FirstOrDefault();

                OnPropertyChanged(() => SelectedCaption);
            }
        }

        public IEnumerable<string> ValuesAvailableForCaption
        {
            get { return valuesAvailableForCaption; }

            set
            {
                if (valuesAvailableForCaption != value)
                {
                    valuesAvailableForCaption = value;
                    OnPropertyChanged(() => ValuesAvailableForCaption);
                }
            }
        }

        /// <summary>
        /// Value of selected UDC.
        /// </summary>
        public string SelectedValue
        {
            get { return selectedValue; }

            set
            {
                // As with SelectedCaption, the setter only returns early when the field and the
                // view model both already hold the value.
                if (selectedValue == value && ViewModel?.Value == value)
                {
                    return;
                }

                if (ViewModel != null)
                {
                    ViewModel.Value = value;
                }

                selectedValue = value;

                OnPropertyChanged(() => SelectedValue);
            }
        }

        /// <summary>
        /// For new inventory item udc
        /// </summary>
        public bool NewInventoryItemUDC
        {
            // These flags raise no PropertyChanged, and RefreshCore sets their fields directly.
            get { return newInventoryItemUDC; }
            set
            {
                if (newInventoryItemUDC != value)
                {
                    newInventoryItemUDC = value;
                }
            }
        }

        /// <summary>
        /// For edit inventory item udc
        /// </summary>
        public bool IsEditInventoryItemUDC
        {
            get { return editInventoryItemUDC; }
            set
            {
                if (editInventoryItemUDC != value)
                {
                    editInventoryItemUDC = value;
                }
            }
        }

        /// <summary>
        /// Current item selection.
        /// </summary>
        public InventoryItem CurrentSelection
        {
            get
            {
                return this.currentSelection;
            }
            set
            {
                // Runs only when a different item is assigned. It fetches every company caption,
                // then removes those already used by the item's UDCs. Example: captions Color,
                // Size and Weight, with the item already using Size, leave Color and Weight.
                if (this.currentSelection != value)
                {
                    this.currentSelection = value;

                    OnPropertyChanged(() => CurrentSelection);

                    captionsAvailable = RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory =>
                    {
                        return objInventory.ListCaptions(AccessManager.CompanyID, 3);
                    });

                    List<string> currentCaptionsUsed = new List<string>();
                    foreach (InventoryItemUDC iudc in this.currentSelection.InventoryItemUDCs)
                    {
                        currentCaptionsUsed.Add(iudc.Caption);
                    }

                    CaptionsAvailable = captionsAvailable.Except(currentCaptionsUsed).ToList();
                }
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Used for location-based add and for edit. CurrentSelection stays unset here and
        /// RefreshCore fills it in.
        /// </summary>
        public InventoryItemUDCController(
            IUmsView view,
            IUmsMessageService messageService,
            IUmsErrorService errorService,
            int? locationID,
            int? inventoryItemUDCID)
            : base(view, messageService, errorService)
        {
            this.inventoryItemUDCID = inventoryItemUDCID;
            this.locationID = locationID;

        }

        /// <summary>
        /// Assigning through the property, not the field, narrows CaptionsAvailable from the item's
        /// UDCs before Initialize runs.
        /// </summary>
        public InventoryItemUDCController(
            IUmsView view,
            IUmsMessageService messageService,
            IUmsErrorService errorService,
            InventoryItem inventoryItem,
            int? locationID,
            int? inventoryItemUDCID)
            : base(view, messageService, errorService)
        {
            this.inventoryItemUDCID = inventoryItemUDCID;
            this.locationID = locationID;
            this.CurrentSelection = inventoryItem;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Fills in the fields the dialog does not show before the record is sent with the current
        /// user's ID.
        /// </summary>
        protected override bool PersistCore()
        {
            try
            {
                ViewModel.Model.InventoryItem = this.CurrentSelection;
                ViewModel.Model.UDCTypeID = (int)UDCTypes.Inventory;
                ViewModel.Model.CompanyID = AccessManager.CompanyID;

                object saved = RemoteObjects.Invoke<IInventory, object>(objInventory =>
                        {
                            return objInventory.SaveInventoryItemUDC(ViewModel.Model, AccessManager.UserIDNo);

                        });

                // Only an int result updates the stored ID. Any other result leaves the ID as it
                // was, null for a new record, and true is still returned.
                if (saved is int)
                {
                    inventoryItemUDCID = (int)saved;
                }



                return true;

            }
            catch (Exception err)
            {
                // Any exception, including one from the remote call, is shown in a message box,
                // and false is returned.
                MsgBox.Show(err.Message, "Inventory Item UDC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the view model and every list from the server. Initialize calls it, and
        /// ShowEditUserDefindCode calls it again after the code library form closes.
        /// </summary>
        protected override bool RefreshCore()
        {
            // The full caption list is stored in the field without notification, and both branches
            // narrow it further on.
            captionsAvailable = RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory =>
                    {
                        return objInventory.ListCaptions(AccessManager.CompanyID, 3);
                    });

            if (inventoryItemUDCID.HasValue)
            {
                //edit or view
                InventoryItemUDC iud = RemoteObjects.Invoke<IInventory, InventoryItemUDC>(objInventory =>
                        {
                            return objInventory.GetInventoryItemUDC(inventoryItemUDCID.Value);
                        });

                ViewModel = new InventoryItemUDCViewModel(iud);

                // Setting CurrentSelection narrows CaptionsAvailable to unused captions. The
                // record's own caption is then added back so the selector can show it.
                CurrentSelection = iud.InventoryItem;
                if (CaptionsAvailable != null && !CaptionsAvailable.Contains(ViewModel.Caption))
                {
                    CaptionsAvailable = CaptionsAvailable.Concat(new[] { ViewModel.Caption }).ToList();
                }
                // Existing record: neither the new flag nor the edit flag is set.
                newInventoryItemUDC = false;
                editInventoryItemUDC = false;

                // The fields are written directly rather than through SelectedCaption and
                // SelectedValue. Going through SelectedCaption would replace the record's stored
                // value with the first value in the list.
                selectedCaption = ViewModel.Caption;

                // Loads the values for the record's caption. SelectedCaption here returns the
                // field assigned just above.
                ValuesAvailableForCaption = RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory =>
                    {
                        return objInventory.ListValuesForCaption(SelectedCaption, 3);
                    });

                selectedValue = ViewModel.Value;
            }
            else
            {
                //add is easy, just send new
                ViewModel = new InventoryItemUDCViewModel(new InventoryItemUDC());

                // Add branch: collects the captions the chosen item already uses so they can be
                // left out of the offered list.
                List<string> currentCaptionsUsed = new List<string>();

                // A location ID of zero is handled the same as no location.
                if (locationID != null && locationID != 0)
                {
                    int curLocationID = (int)locationID;

                    // Each installation at the location is reduced to its inventory item.
                    itemsAtLocation = RemoteObjects.Invoke<IInventory, IEnumerable<InventoryItem>>(objInventory =>
                   {
                       return objInventory.ListInstallations(curLocationID).Select(x => x.InventoryItem);
                   });

                    // Only the first item installed at the location is picked. A location with no
                    // installations yields null, and the dialog opens with no item.
                    CurrentSelection = itemsAtLocation.ElementAtOrDefault(0);

                    if (CurrentSelection != null)
                    {
                        // The item's UDC list is fetched again from the server before the used
                        // captions are gathered, so captions saved since the item was loaded are
                        // also left out.
                        CurrentSelection.InventoryItemUDCs = RemoteObjects.Invoke<IInventory, ModelCollection<InventoryItemUDC>>(objInventory =>
                        {
                            return objInventory.ListInventoryItemUDCsByInventoryItem(currentSelection.InventoryItemID);
                        });

                        ViewModel.Model.InventoryItem = CurrentSelection;

                        foreach (InventoryItemUDC item in ViewModel.Model.InventoryItem.InventoryItemUDCs)
                        {
                            currentCaptionsUsed.Add(item.Caption);
                        }
                    }

                    // Location-based add sets both flags.
                    newInventoryItemUDC = true;
                    editInventoryItemUDC = true;

                }
                else
                {
                    // Item-based add: uses CurrentSelection set by the item constructor, and that
                    // item's UDCs as passed in give the used captions.
                    foreach (InventoryItemUDC item in CurrentSelection.InventoryItemUDCs)
                    {
                        currentCaptionsUsed.Add(item.Caption);
                    }

                    newInventoryItemUDC = false;
                    editInventoryItemUDC = true;
                }

                // Narrowing starts again from the full list stored at the top of the method, not
                // from the list already narrowed by the CurrentSelection setter.
                CaptionsAvailable = captionsAvailable.Except(currentCaptionsUsed).ToList();

                // Going through the property loads values for the first offered caption and
                // selects its first value. The next statements then fetch the values again and
                // reselect the first one.
                SelectedCaption = CaptionsAvailable.FirstOrDefault();

                ValuesAvailableForCaption = RemoteObjects.Invoke<IInventory, ModelCollection<string>>(objInventory =>
                    {
                        return objInventory.ListValuesForCaption(SelectedCaption, 3);
                    });

                SelectedValue = ValuesAvailableForCaption.FirstOrDefault();
            }

            return true;
        }

        /// <summary>
        /// Sets up the initial controller data
        /// </summary>
        /// <returns>True if setup succeeds, False if setup fails</returns>
        public override bool Initialize()
        {
            // The first load is the same as a later refresh.
            return this.RefreshCore();
        }

        /// <summary>
        /// Add new inventory item udc by location
        /// </summary>
        public static int? AddInventoryItemUDCByLocation(IWin32Window owner, int locationID)
        {
            try
            {

                InventoryItemUDCWindow _itemUDCWindow = new InventoryItemUDCWindow();

                // Passing a null UDC ID selects add mode, and the location ID decides which item
                // is used.
                InventoryItemUDCController inventoryItemUDC = new InventoryItemUDCController(_itemUDCWindow.View, new UmsMessageService(_itemUDCWindow), new UmsErrorService(null), locationID, null);

                _itemUDCWindow.DataContext = inventoryItemUDC;
                _itemUDCWindow.OwnerForm = owner;

                // Loading runs before the window is shown. An exception thrown here reaches the
                // catch below, which shows the message and returns null.
                inventoryItemUDC.Initialize();

                // ShowDialog returns a nullable bool, and only an explicit true counts as success.
                if (_itemUDCWindow.ShowDialog() == true)
                {
                    // Returns the ID stored when the record was saved, or null if the dialog was
                    // cancelled.
                    return inventoryItemUDC.inventoryItemUDCID;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception err)
            {
                MsgBox.Show(err.Message, "Inventory Item UDC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Adds a new inventory item udc by inventory item
        /// </summary>
        /// <param name="inventoryItem">Inventory item</param>
        /// <returns>The id of the added udc</returns>
        public static int? AddInventoryItemUDCByInventoryItem(IWin32Window owner, InventoryItem inventoryItem)
        {
            try
            {

                InventoryItemUDCWindow _itemUDCWindow = new InventoryItemUDCWindow();

                // The item goes to the constructor that sets CurrentSelection. With no location
                // and no ID, RefreshCore takes the item-based add path.
                InventoryItemUDCController inventoryItemUDC = new InventoryItemUDCController(_itemUDCWindow.View, new UmsMessageService(_itemUDCWindow), new UmsErrorService(null), inventoryItem, null, null);

                _itemUDCWindow.DataContext = inventoryItemUDC;
                _itemUDCWindow.OwnerForm = owner;

                inventoryItemUDC.Initialize();

                if (_itemUDCWindow.ShowDialog() == true)
                {
                    // Same result as the location-based entry point: the saved ID, or null if the
                    // save produced no int.
                    return inventoryItemUDC.inventoryItemUDCID;
                }
                else                                                        
                {
                    return null;
                }

            }
            catch (Exception err)
            {
                MsgBox.Show(err.Message, "Inventory Item UDC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Edit an inventory item udc
        /// </summary>
        public static int? EditInventoryItemUDC(IWin32Window owner, int locationID, int inventoryItemUDCID)
        {
            try
            {

                InventoryItemUDCWindow _itemUDCWindow = new InventoryItemUDCWindow();

                // A UDC ID makes RefreshCore load that record. The location ID is stored, but the
                // edit path does not read it.
                InventoryItemUDCController inventoryItemUDC = new InventoryItemUDCController(_itemUDCWindow.View, new UmsMessageService(_itemUDCWindow), new UmsErrorService(null), locationID, inventoryItemUDCID);

                _itemUDCWindow.DataContext = inventoryItemUDC;
                _itemUDCWindow.OwnerForm = owner;

                inventoryItemUDC.Initialize();

                if (_itemUDCWindow.ShowDialog() == true)
                {
                    // Returns the record's own ID when the dialog reports true, or a new ID if the
                    // save returned one.
                    return inventoryItemUDC.inventoryItemUDCID;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception err)
            {
                MsgBox.Show(err.Message, "Inventory Item UDC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Determines if a new UDC can be added.
        /// </summary>
        /// <returns>Always True.</returns>
        public bool CanAddNewUDC()
        {
            return true;
        }

        /// <summary>
        /// Calls the Inventory UDC Code library form
        /// </summary>
        public void AddNewUDC()
        {
            // Opened without a mode or data source, and unlike ShowEditUserDefindCode the lists
            // here are not reloaded after it closes.
            EditUserDefinedCode usercode = new EditUserDefinedCode();
            usercode.ShowDialog();
        }

        /// <summary>
        /// Calls the Inventory UDC Code library form.  use given caption for an empty value.
        /// </summary>
        public void AddNewCaption()
        {
            // Opens the code library form in caption mode, which starts from one blank row.
            ShowEditUserDefindCode((int)CaptionFormMode.Captions);
        }

        /// <summary>
        /// Calls the Inventory UDC Code library form.  use inventory item captions for a new value.
        /// </summary>
        public void AddNewValueForCaption()
        {
            // Opens the code library form in value mode, limited to rows for the currently
            // selected caption.
            ShowEditUserDefindCode((int)CaptionFormMode.Values);
        }

        /// <summary>
        /// Shows the Inventory UDC Code library form in the given mode.
        /// </summary>
        public void ShowEditUserDefindCode(int formMode)
        {
            try
            {
                using (EditUserDefinedCode usercode = new EditUserDefinedCode())
                {
                    // Fetches the company's inventory UDC definitions as a DataTable, one row per
                    // caption and value.
                    DataTable dt = RemoteObjects.Invoke<ICodeLibrary, DataTable>(objCodeLibrary =>
                    {
                        return objCodeLibrary.ListUDCType((int)UDCTypes.Inventory, NORDABEXInit.CompanyID);
                    });
                    
                    usercode.FormMode = formMode;

                    // Value mode keeps only the rows whose Caption equals the selected caption.
                    // Example: rows Color/Red, Color/Blue and Size/Large with Color selected keep
                    // the two Color rows.
                    if (formMode == (int)CaptionFormMode.Values)
                    {
                        List<DataRow> remove = new List<DataRow>();
                        foreach (DataRow row in dt.Rows)
                        {
                            if (this.SelectedCaption != (string)row["Caption"])
                            {
                                remove.Add(row);
                            }
                        }

                        // Rows are removed after the loop over Rows, because removing them while
                        // enumerating Rows would make the enumeration fail.
                        foreach (DataRow row in remove)
                        {
                            dt.Rows.Remove(row);
                        }
                    }
                    else
                    {
                        //existing captions, clear it out.
                        dt.Clear();
                        // After the table is cleared, one empty row is added, so the form has a
                        // single blank row to fill in.
                        dt.Rows.Add();
                    }

                    // The table gets its name before it is handed to the form.
                    dt.TableName = "UDC";
                    usercode.DataSource = dt;
                    usercode.PermissionID = 202;
                    usercode.ShowDialog();

                    // Reloading after the form closes makes any caption or value added there
                    // appear. In add mode it also replaces the view model and resets the selection
                    // to the first offered caption.
                    this.RefreshCore();
                }
            }
            catch { }

        }
        #endregion
    }
}
