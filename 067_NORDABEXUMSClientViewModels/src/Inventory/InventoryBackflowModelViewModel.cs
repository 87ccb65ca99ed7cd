using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    /// <summary>
    /// ViewModel for the InventoryBackflowModel entity
    /// </summary>
    public class InventoryBackflowModelViewModel : ViewModelBase
    {
        #region properties

        /// <summary>
        /// Backing fields; TestMonths is a byte, so it can only hold 0 to 255.
        /// </summary>
        private int inventoryBackflowModelID;
        private byte testMonths;
        private ServiceTypeModel serviceType;
        private AssemblyType assemblyType;
        private MeterSize meterSize;
        private TestingSchedule testingSchedule;
        private InventoryModel inventoryModel;
        private byte[] rowVersion;

        /// <summary>
        /// Gets or sets the inventory backflow model identifier.
        /// </summary>
        /// <value>
        /// The inventory backflow model identifier.
        /// </value>
        public int InventoryBackflowModelID
        {
            get
            {
                return inventoryBackflowModelID;
            }
            set
            {
                if (inventoryBackflowModelID != value)
                {
                    OnPropertyChanging(() => InventoryBackflowModelID);
                    inventoryBackflowModelID = value;
                    OnPropertyChanged(() => InventoryBackflowModelID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the test months.
        /// </summary>
        /// <value>
        /// The test months.
        /// </value>
        [NordabexRequired("test months")]
        public byte TestMonths
        {
            get
            {
                return testMonths;
            }
            set
            {
                if (testMonths != value)
                {
                    OnPropertyChanging(() => TestMonths);
                    testMonths = value;
                    OnPropertyChanged(() => TestMonths);
                }
            }
        }

        /// <summary>
        /// Gets or sets the service type.
        /// </summary>
        /// <value>
        /// The service type.
        /// </value>
        [NordabexRequired("service category")]
        public ServiceTypeModel ServiceType
        {
            get
            {
                return serviceType;
            }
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

        /// <summary>
        /// Gets or sets the type of the assembly.
        /// </summary>
        /// <value>
        /// The type of the assembly.
        /// </value>
        [NordabexRequired("assembly type")]
        public AssemblyType AssemblyType
        {
            get
            {
                return assemblyType;
            }
            set
            {
                if (assemblyType != value)
                {
                    OnPropertyChanging(() => AssemblyType);
                    assemblyType = value;
                    OnPropertyChanged(() => AssemblyType);
                }
            }
        }

        /// <summary>
        /// Gets or sets the meter size.
        /// </summary>
        /// <value>
        /// The meter size.
        /// </value>
        [NordabexRequired("meter size")]
        public MeterSize MeterSize
        {
            get
            {
                return meterSize;
            }
            set
            {
                if (meterSize != value)
                {
                    OnPropertyChanging(() => MeterSize);
                    meterSize = value;
                    OnPropertyChanged(() => MeterSize);
                }
            }
        }

        /// <summary>
        /// Gets or sets the testing schedule.
        /// </summary>
        /// <value>
        /// The testing schedule.
        /// </value>
        [NordabexRequired("testing schedule")]
        public TestingSchedule TestingSchedule
        {
            get
            {
                return testingSchedule;
            }
            set
            {
                if (testingSchedule != value)
                {
                    OnPropertyChanging(() => TestingSchedule);
                    testingSchedule = value;
                    OnPropertyChanged(() => TestingSchedule);
                }
            }
        }

        /// <summary>
        /// Gets or sets the row version.
        /// </summary>
        /// <value>
        /// The row version.
        /// </value>
        public byte[] RowVersion
        {
            get
            {
                return rowVersion;
            }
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
        /// Gets or sets the inventory model.
        /// </summary>
        /// <value>
        /// The inventory model.
        /// </value>
        public InventoryModel InventoryModel
        {
            get
            {
                return inventoryModel;
            }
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

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InventoryBackflowModelViewModel"/> class.
        /// </summary>
        public InventoryBackflowModelViewModel()
        {
            // Validation starts off so a blank new instance shows no errors until the caller turns
            // it on.
            IsDataAnnotationValidationEnabled = false;
            // Set on the field to skip change notification, so a new instance starts at 1 month
            // without counting as changed.
            testMonths = 1;
        }

        #endregion

        #region methods

        /// <summary>
        /// Returns the model
        /// </summary>
        /// <returns></returns>
        public InventoryBackflowModel ToModel()
        {
            // Both directions rely on AutoMapper maps configured elsewhere; unmapped properties
            // fail at runtime, not at compile time.
            return Mapper.Map<InventoryBackflowModelViewModel, InventoryBackflowModel>(this);
        }

        /// <summary>
        /// Returns the InventoryBackflowModelViewModel from the model
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        public static InventoryBackflowModelViewModel FromModel(InventoryBackflowModel model)
        {
            // Unlike InstallationViewModel.FromModel, HasChanges is not reset here, so any
            // notifications raised during mapping remain recorded.
            return Mapper.Map<InventoryBackflowModel, InventoryBackflowModelViewModel>(model);
        }

        #endregion
    }
}
