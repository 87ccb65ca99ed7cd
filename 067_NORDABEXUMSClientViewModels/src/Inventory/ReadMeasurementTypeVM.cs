/*
 * Holds a read measurement type's ID, code, description and service type in its own fields. Each
 * setter raises changing and changed notifications only when it receives a different value. The
 * base is typed with ReadMeasurementType and this class itself, and this class declares no
 * conversion methods of its own.
 */
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
  public class ReadMeasurementTypeVM : StatefulViewModelBase<ReadMeasurementType, ReadMeasurementTypeVM>
  {
    private int readMeasurementTypeID;
    private string description;
    private string code;
    private ServiceTypeVM serviceType;

    public int ReadMeasurementTypeID
    {
      get { return readMeasurementTypeID; }
      set
      {
        if (readMeasurementTypeID != value)
        {
          OnPropertyChanging(() => ReadMeasurementTypeID);
          readMeasurementTypeID = value;
          OnPropertyChanged(() => ReadMeasurementTypeID);
        }
      }
    }
    public string Description
    {
      get { return description; }
      set
      {
        if (description != value)
        {
          OnPropertyChanging(() => Description);
          description = value;
          OnPropertyChanged(() => Description);
        }
      }
    }
    public string Code
    {
      get { return code; }
      set
      {
        if (code != value)
        {
          OnPropertyChanging(() => Code);
          code = value;
          OnPropertyChanged(() => Code);
        }
      }
    }
    
    /// <summary>
    /// Holds a ServiceTypeVM, not the shared model. The setter compares by reference, so assigning
    /// an equal but distinct instance still raises notifications.
    /// </summary>
    public ServiceTypeVM ServiceType
    {
      get { return serviceType; }
      set
      {
        if (serviceType != value)
        {
          OnPropertyChanging(() => ServiceType);
          serviceType = value;
          OnPropertyChanged(() => ServiceType);
        }
      }
    }
  }
}
