/*
 * Holds the editable state of one inventory model and wraps four sub-models for meter,
 * transmitter, backflow and testing details, all created empty in the constructor. The assigned
 * InventoryItemType decides which sub-models apply. Its flags feed HasMeter, HasTransmitter,
 * HasBackflow and AllowsTesting. Those flags then choose which children take part in validation,
 * change reset and the validation switch. Change tracking reads every child that is present,
 * whatever the type. ToModel and FromModel convert to and from the shared InventoryModel through
 * AutoMapper.
 */
using System;
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
	using Company = NORDABEX.UMS.Shared.Models.Company;
  public class InventoryModelViewModel : ViewModelBase
  {
    private int inventoryModelID;
    private string modelNo;
    private string modelDesc;
    private string manufacturerModelNo;
    private InventoryItemType inventoryItemType;
    private Manufacturer manufacturer;
    private InventoryTransmitterModelViewModel inventoryTransmitterModel;
    private InventoryMeterModelViewModel inventoryMeterModel;
    private InventoryBackflowModelViewModel inventoryBackflowModel;
    private InventoryModelTestingViewModel inventoryModelTestingViewModel;
    private Company company;
    private byte[] rowVersion;
    private bool _isActive = true;
    /// <summary>
    /// Validation is switched off first. No item type is set yet, so every type flag is false and
    /// the override passes the switch to no child. The company starts with only its CompanyID,
    /// taken from FWK.UI.AccessManager.CompanyID. Each sub-model exists from the start, so the
    /// non-null checks in the derived properties pass unless a caller later assigns null.
    /// </summary>
    public InventoryModelViewModel()
    {
      IsDataAnnotationValidationEnabled = false;
      Company = new Company { CompanyID = FWK.UI.AccessManager.CompanyID };
      InventoryMeterModel = new InventoryMeterModelViewModel();
      InventoryTransmitterModel = new InventoryTransmitterModelViewModel();
      InventoryBackflowModel = new InventoryBackflowModelViewModel();
      InventoryModelTesting = new InventoryModelTestingViewModel();
    }
    public int InventoryModelID
    {
      get { return inventoryModelID; }
      set
      {
        if (inventoryModelID != value)
        {
          OnPropertyChanged(() => InventoryModelID);
          inventoryModelID = value;
          OnPropertyChanged(() => InventoryModelID);
        }
      }
    }

    [NordabexRequired("model number")]
    public string ModelNo
    {
      get { return modelNo; }
      set
      {
        if (modelNo != value)
        {
          OnPropertyChanging(() => ModelNo);
          modelNo = value;
          OnPropertyChanged(() => ModelNo);
        }
      }
    }
    [NordabexRequired("model description")]
    public string ModelDesc
    {
      get { return modelDesc; }
      set
      {
        if (modelDesc != value)
        {
          OnPropertyChanging(() => ModelDesc);
          modelDesc = value;
          OnPropertyChanged(() => ModelDesc);
        }
      }
    }
    public string ManufacturerModelNo
    {
      get { return manufacturerModelNo; }
      set
      {
        if (manufacturerModelNo != value)
        {
          OnPropertyChanging(() => ManufacturerModelNo);
          manufacturerModelNo = value;
          OnPropertyChanged(() => ManufacturerModelNo);
        }
      }
    }

    public InventoryItemType InventoryItemType
    {
      get { return inventoryItemType; }
      set
      {
        if (inventoryItemType != value)
        {
          OnPropertyChanging(() => InventoryItemType);
          inventoryItemType = value;
          // Raises notifications for every property rather than one, because HasMeter,
          // HasBackflow, HasTransmitter, AllowsTesting, InventoryItemTypeCode and validity all
          // derive from the item type.
          NotifyAllPropertiesChanged();
        }
      }
    }

    /// <summary>
    /// Returns an empty string, never null, when the type or its code is missing.
    /// </summary>
    public string InventoryItemTypeCode
    {
      get
      {
        if (InventoryItemType != null && InventoryItemType.Code != null)
          return InventoryItemType.Code;
        return String.Empty;
      }
    }

    [NordabexRequired("manufacturer")]
    public Manufacturer Manufacturer
    {
      get { return manufacturer; }
      set
      {
        if (manufacturer != value)
        {
          OnPropertyChanging(() => Manufacturer);
          manufacturer = value;
          OnPropertyChanged(() => Manufacturer);
        }
      }
    }

    public string ManufacturerDesc
    {
      get
      {
        if (Manufacturer != null && Manufacturer.ManufacturerDesc != null)
          return Manufacturer.ManufacturerDesc;
        return String.Empty;
      }
    }
    public InventoryTransmitterModelViewModel InventoryTransmitterModel
    {
      get { return inventoryTransmitterModel; }
      set
      {
        if (inventoryTransmitterModel != value)
        {
          OnPropertyChanging(() => InventoryTransmitterModel);
          inventoryTransmitterModel = value;
          OnPropertyChanged(() => InventoryTransmitterModel);
        }
      }
    }
    public InventoryMeterModelViewModel InventoryMeterModel
    {
      get { return inventoryMeterModel; }
      set
      {
        if (inventoryMeterModel != value)
        {
          OnPropertyChanging(() => InventoryMeterModel);
          inventoryMeterModel = value;
          OnPropertyChanged(() => InventoryMeterModel);
        }
      }
    }

    /// <summary>
    /// Prefers the meter sub-model's service type and falls back to the backflow one. For example,
    /// a meter model with no ServiceType and a backflow model that has one returns the backflow
    /// abbreviation. Returns empty when neither has a service type. If the chosen service type's
    /// abbreviation is itself null, null is returned.
    /// </summary>
    public string ServiceTypeAbv
    {
      get
      {
        if (InventoryMeterModel != null && InventoryMeterModel.ServiceType != null)
          return InventoryMeterModel.ServiceType.ServiceTypeAbv;
        if (InventoryBackflowModel != null && InventoryBackflowModel.ServiceType != null)
          return InventoryBackflowModel.ServiceType.ServiceTypeAbv;
        return String.Empty;
      }
    }

    public InventoryBackflowModelViewModel InventoryBackflowModel
    {
      get { return inventoryBackflowModel; }
      set
      {
        if (inventoryBackflowModel != value)
        {
          OnPropertyChanging(() => InventoryBackflowModel);
          inventoryBackflowModel = value;
          OnPropertyChanged(() => InventoryBackflowModel);
        }
      }
    }
    public InventoryModelTestingViewModel InventoryModelTesting
    {
      get { return inventoryModelTestingViewModel; }
      set
      {
        if (inventoryModelTestingViewModel != value)
        {
          OnPropertyChanging(() => InventoryModelTesting);
          inventoryModelTestingViewModel = value;
          OnPropertyChanged(() => InventoryModelTesting);
        }
      }
    }
    public Company Company
    {
      get { return company; }
      set
      {
        if (company != value)
        {
          OnPropertyChanging(() => Company);
          company = value;
          OnPropertyChanged(() => Company);
        }
      }
    }

    /// <summary>
    /// The setter compares array references, not contents, so assigning a fresh array with equal
    /// bytes still raises change events.
    /// </summary>
    public byte[] RowVersion
    {
      get { return rowVersion; }
      set
      {
        if (rowVersion != value)
        {
          OnPropertyChanging(() => RowVersion);
          rowVersion = value;
          OnPropertyChanged(() => RowVersion);
        }
      }
    }

    /// <summary>
    /// An ID of zero marks a model that has no stored identity yet.
    /// </summary>
    public bool IsNew
    {
      get { return InventoryModelID == 0; }
    }

    public bool HasMeter
    {
      get { return InventoryItemType != null && InventoryItemType.IsMetered; }
    }

    public bool HasBackflow
    {
      get { return InventoryItemType != null && InventoryItemType.IsBackflow; }
    }

    public bool HasTransmitter
    {
      get { return InventoryItemType != null && InventoryItemType.IsTransmitter; }
    }

    /// <summary>
    /// Backflow types never allow testing here, even when the item type's AllowsTesting is true. A
    /// null type gives false.
    /// </summary>
    public bool AllowsTesting
    {
      get { return !HasBackflow && (inventoryItemType?.AllowsTesting ?? false); }
    }

    public bool IsActive
    {
      get { return _isActive; }
      set
      {
        if (_isActive == value)
          return;

        OnPropertyChanging("IsActive");
        _isActive = value;
        OnPropertyChanged("IsActive");
      }
    }

    /// <summary>
    /// Checks every non-null child regardless of the type flags, so a change in a sub-model the
    /// current type does not use still counts.
    /// </summary>
    public override bool HasChanges
    {
      get
      {
        return base.HasChanges
               || InventoryMeterModel != null && InventoryMeterModel.HasChanges
               || InventoryTransmitterModel != null && InventoryTransmitterModel.HasChanges
               || InventoryBackflowModel != null && InventoryBackflowModel.HasChanges
               || (InventoryModelTesting != null && InventoryModelTesting.HasChanges);
      }
    }

    /// <summary>
    /// Only the children selected by the type flags are validated. For a metered type without the
    /// transmitter flag, an invalid transmitter sub-model does not make this false. Each selected
    /// child must be non-null when this is read.
    /// </summary>
    public override bool IsValid
    {
      get
      {
        bool isValid = base.IsValid;
        if (HasMeter)
          isValid = isValid && InventoryMeterModel.IsValid;
        if (HasTransmitter)
          isValid = isValid && InventoryTransmitterModel.IsValid;
        if (HasBackflow)
          isValid = isValid && InventoryBackflowModel.IsValid;
        if (AllowsTesting)
          isValid = isValid && InventoryModelTesting.IsValid;
        return isValid;
      }
    }
    /// <summary>
    /// Resets this object, then only the children the type flags select, plus the testing child
    /// whenever it exists. An unselected child keeps its change state, which HasChanges still
    /// reads.
    /// </summary>
    public override void ResetHasChanges()
    {
      base.ResetHasChanges();
      if (HasTransmitter)
        InventoryTransmitterModel.ResetHasChanges();
      if (HasBackflow)
        InventoryBackflowModel.ResetHasChanges();
      if (HasMeter)
        InventoryMeterModel.ResetHasChanges();
      if (InventoryModelTesting != null)
        InventoryModelTesting?.ResetHasChanges();
    }
    /// <summary>
    /// Pushes the switch to the children the type flags select at the moment of the call. Children
    /// that a later item type selects keep their own setting.
    /// </summary>
    public override bool IsDataAnnotationValidationEnabled
    {
      get { return base.IsDataAnnotationValidationEnabled; }
      set
      {
        base.IsDataAnnotationValidationEnabled = value;
        if (HasTransmitter)
          InventoryTransmitterModel.IsDataAnnotationValidationEnabled = value;
        if (HasBackflow)
          InventoryBackflowModel.IsDataAnnotationValidationEnabled = value;
        if (HasMeter)
          InventoryMeterModel.IsDataAnnotationValidationEnabled = value;
        if (AllowsTesting)
          InventoryModelTesting.IsDataAnnotationValidationEnabled = value;
      }
    }
    /// <summary>
    /// Both conversions go through AutoMapper's static Mapper, so a map between these two types
    /// must be registered before either is called.
    /// </summary>
    public InventoryModel ToModel()
    {
      return Mapper.Map<InventoryModelViewModel, InventoryModel>(this);
    }
    public static InventoryModelViewModel FromModel(InventoryModel model)
    {
      return Mapper.Map<InventoryModel, InventoryModelViewModel>(model);
    }

    /// <summary>
    /// Raises a HasChanges notification without changing any state, so bindings re-read HasChanges
    /// on demand.
    /// </summary>
    public void SetHasChanges()
    {
      OnPropertyChanged(() => HasChanges);
    }
  }
}
