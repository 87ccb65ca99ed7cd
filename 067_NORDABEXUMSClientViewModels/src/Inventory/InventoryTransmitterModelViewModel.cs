/*
 * Carries the editable transmitter details of an inventory model. Each setter raises changing and
 * changed notifications only when the value differs. The class converts to and from the shared
 * InventoryTransmitterModel through AutoMapper's static Mapper.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
  public class InventoryTransmitterModelViewModel : ViewModelBase
  {
    private int inventoryTransmitterModelID;
    private string transmitterType;
    /// <summary>
    /// Typed as the shared InventoryModel, not the view model that holds this object, so no link
    /// back to InventoryModelViewModel exists here.
    /// </summary>
    private InventoryModel inventoryModel;
    private byte[] rowVersion;

    public int InventoryTransmitterModelID
    {
      get { return inventoryTransmitterModelID; }
      set
      {
        if (inventoryTransmitterModelID != value)
        {
          OnPropertyChanging(() => InventoryTransmitterModelID);
          inventoryTransmitterModelID = value;
          OnPropertyChanged(() => InventoryTransmitterModelID);
        }
      }
    }
    /// <summary>
    /// The length rule caps the transmitter type at six characters. The parent passes its data
    /// annotation switch here only while its item type has the transmitter flag.
    /// </summary>
    [NordabexStringLength(6, ClientExceptionName.InputStringLength, "transmitter type", "6")]
    public string TransmitterType
    {
      get { return transmitterType; }
      set
      {
        if (transmitterType != value)
        {
          OnPropertyChanging(() => TransmitterType);
          transmitterType = value;
          OnPropertyChanged(() => TransmitterType);
        }
      }
    }

    public InventoryModel InventoryModel
    {
      get { return inventoryModel; }
      set
      {
        if (inventoryModel != value)
        {
          OnPropertyChanging(() => InventoryModel);
          inventoryModel = value;
          OnPropertyChanged(() => InventoryModel);
        }
      }
    }
    /// <summary>
    /// The setter compares by array reference, not by content.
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
    /// Needs an AutoMapper map between this type and InventoryTransmitterModel to be registered
    /// before either conversion runs.
    /// </summary>
    public InventoryTransmitterModel ToModel()
    {
      return Mapper.Map<InventoryTransmitterModelViewModel, InventoryTransmitterModel>(this);
    }
    public static InventoryTransmitterModelViewModel FromModel(InventoryTransmitterModel model)
    {
      return Mapper.Map<InventoryTransmitterModel, InventoryTransmitterModelViewModel>(model);
    }
  }
}
