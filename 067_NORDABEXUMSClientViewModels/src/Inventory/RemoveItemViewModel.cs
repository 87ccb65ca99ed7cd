/*
 * Gathers the input for removing an inventory item: the item and location, removal date,
 * disposition and reason, the outgoing item's details, and the readings taken from it. Readings
 * live in a DeepObservableCollection whose ItemChanged subscription follows the collection when it
 * is replaced. A change to any reading's HasChanges is re-raised as this object's HasChanges. The
 * validation switch and IsValid both reach into every reading, and IsValid skips the readings when
 * NoReadings is set. ToModel and FromModel map to and from the shared RemoveItem through
 * AutoMapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
  public class RemoveItemViewModel : ViewModelBase
  {
    private int inventoryLocationID;
    private DateTime actionDate;
    private int userAltered;
    private string outgoingSerialNumber;
    private string outgoingItemType;

    private int inventoryItemID;
    private DeepObservableCollection<SimpleReadViewModel> outgoingReads;
    private int? dispositionID;
    private int? removalReasonID;
    private IEnumerable<InventoryItem> outgoingItems;
    private bool noReadings;
    private bool deleteAllExistingUnbilledUsage;

    /// <summary>
    /// Defaults the removal date to the local current time. It starts with an empty reading
    /// collection already wired to the change handler, so OutgoingReads is non-null unless a caller
    /// assigns null.
    /// </summary>
    public RemoveItemViewModel()
    {
      actionDate = DateTime.Now;
      outgoingReads = new DeepObservableCollection<SimpleReadViewModel>();
      outgoingReads.ItemChanged += OutgoingReads_ItemChanged;
    }

    /// <summary>
    /// Turning validation on re-raises notifications for every property, both here and in each
    /// reading, so bound views re-read their values. Turning it off only passes the flag down. The
    /// loop needs OutgoingReads to be non-null. Readings added afterwards keep whatever setting
    /// they already had.
    /// </summary>
    public override bool IsDataAnnotationValidationEnabled
    {
      get { return base.IsDataAnnotationValidationEnabled; }
      set
      {
        base.IsDataAnnotationValidationEnabled = value;

        if (value)
          NotifyAllPropertiesChanged();

        foreach (SimpleReadViewModel item in OutgoingReads)
        {
          item.IsDataAnnotationValidationEnabled = value;
          if (value)
            item.NotifyAllPropertiesChanged();
        }
      }
    }
    [NordabexRequired("inventory item")]
    public int InventoryItemID
    {
      get { return inventoryItemID; }
      set
      {
        if (inventoryItemID != value)
        {
          OnPropertyChanging(() => InventoryItemID);
          inventoryItemID = value;
          OnPropertyChanged(() => InventoryItemID);
        }
      }
    }
    public int InventoryLocationID
    {
      get { return inventoryLocationID; }
      set
      {
        if (inventoryLocationID != value)
        {
          OnPropertyChanging(() => InventoryLocationID);
          inventoryLocationID = value;
          OnPropertyChanged(() => InventoryLocationID);
        }
      }
    }
    [NordabexRequired("date removed")]
    public DateTime ActionDate
    {
      get { return actionDate; }
      set
      {
        if (actionDate != value)
        {
          OnPropertyChanging(() => ActionDate);
          actionDate = value;
          OnPropertyChanged(() => ActionDate);
        }
      }
    }

    public int UserAltered
    {
      get { return userAltered; }
      set
      {
        if (userAltered != value)
        {
          OnPropertyChanging(() => UserAltered);
          userAltered = value;
          OnPropertyChanged(() => UserAltered);
        }
      }
    }
    /// <summary>
    /// Nullable, leaving null as the unset state. Unlike RemovalReasonID, it carries the required
    /// rule.
    /// </summary>
    [NordabexRequired("disposition")]

    public int? DispositionID
    {
      get { return dispositionID; }
      set
      {
        if (dispositionID != value)
        {
          OnPropertyChanging(() => DispositionID);
          dispositionID = value;
          OnPropertyChanged(() => DispositionID);
        }
      }
    }

    public int? RemovalReasonID
    {
      get { return removalReasonID; }
      set
      {
        if (removalReasonID != value)
        {
          OnPropertyChanging(() => RemovalReasonID);
          removalReasonID = value;
          OnPropertyChanged(() => RemovalReasonID);
        }
      }
    }

    /// <summary>
    /// Moves the ItemChanged subscription from the old collection to the new one. A replaced
    /// collection then no longer raises HasChanges here, and the new one does. Assigning null is
    /// allowed and leaves nothing subscribed.
    /// </summary>
    public DeepObservableCollection<SimpleReadViewModel> OutgoingReads
    {
      get { return outgoingReads; }
      set
      {
        if (outgoingReads != value)
        {
          if (outgoingReads != null)
            outgoingReads.ItemChanged -= OutgoingReads_ItemChanged; // remove existing event listener.

          OnPropertyChanging(() => OutgoingReads);
          outgoingReads = value;
          OnPropertyChanged(() => OutgoingReads);

          if (outgoingReads != null)
            outgoingReads.ItemChanged += OutgoingReads_ItemChanged;
        }
      }
    }

    /// <summary>
    /// Compared by reference, so a new sequence holding the same items still raises notifications.
    /// </summary>
    public IEnumerable<InventoryItem> OutgoingItems
    {
      get { return outgoingItems; }
      set
      {
        if (outgoingItems != value)
        {
          OnPropertyChanging(() => OutgoingItems);
          outgoingItems = value;
          OnPropertyChanged(() => OutgoingItems);
        }
      }
    }

    public string OutgoingSerialNumber
    {
      get { return outgoingSerialNumber; }
      set
      {
        if (outgoingSerialNumber != value)
        {
          OnPropertyChanging(() => OutgoingSerialNumber);
          outgoingSerialNumber = value;
          OnPropertyChanged(() => OutgoingSerialNumber);
        }
      }
    }

    public string OutgoingItemType
    {
      get { return outgoingItemType; }
      set
      {
        if (outgoingItemType != value)
        {
          OnPropertyChanging(() => OutgoingItemType);
          outgoingItemType = value;
          OnPropertyChanged(() => OutgoingItemType);
        }
      }
    }

    public bool NoReadings
    {
      get { return noReadings; }
      set
      {
        if (noReadings != value)
        {
          OnPropertyChanging(() => NoReadings);
          noReadings = value;
          OnPropertyChanged(() => NoReadings);
        }
      }
    }

    public bool DeleteAllExistingUnbilledUsage
    {
      get { return deleteAllExistingUnbilledUsage; }
      set
      {
        if (deleteAllExistingUnbilledUsage != value)
        {
          OnPropertyChanging(() => DeleteAllExistingUnbilledUsage);
          deleteAllExistingUnbilledUsage = value;
          OnPropertyChanged(() => DeleteAllExistingUnbilledUsage);
        }
      }
    }
    /// <summary>
    /// Fails whenever the base check fails. When the base check passes and NoReadings is set, the
    /// readings are ignored; otherwise every reading must be valid. An empty collection passes
    /// because All over no elements is true, so NoReadings false with zero readings yields true.
    /// </summary>
    public override bool IsValid
    {
      get
      {
        if (base.IsValid)
        {
          if (!NoReadings)
            return OutgoingReads.All(x => x.IsValid);
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Hides the inherited ToModel with new, so only calls made through a RemoveItemViewModel
    /// reference reach this mapping.
    /// </summary>
    public new  RemoveItem ToModel()
    {
      return Mapper.Map<RemoveItemViewModel, RemoveItem>(this);
    }
    public static RemoveItemViewModel FromModel(RemoveItem model)
    {
      return Mapper.Map<RemoveItem, RemoveItemViewModel>(model);
    }

    /// <summary>
    /// Forwards only a reading's HasChanges change. Edits to other reading properties raise nothing
    /// on this object.
    /// </summary>
    private void OutgoingReads_ItemChanged(object sender, CollectionItemChangedEventArgs e)
    {
      if (e.ChangedPropertyName == nameof(HasChanges))
        OnPropertyChanged(() => HasChanges);
    }
  }
}
