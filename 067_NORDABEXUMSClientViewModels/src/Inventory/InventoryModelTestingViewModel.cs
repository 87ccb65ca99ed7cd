/*
 * Holds one inventory model's testing interval as a bindable view model with its own backing
 * fields: the month count, a testing schedule, the owning inventory model and a row version.
 * Validation starts disabled and the month count defaults to 1. ToModel and FromModel convert to
 * and from InventoryModelTesting through AutoMapper's static Mapper, which must be configured
 * first.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InventoryModelTestingViewModel : ViewModelBase
    {
        #region Properties
        public int InventoryModelTestingID
        {
            get { return inventoryModelTestingID; }
            set
            {
                if (inventoryModelTestingID != value)
                {
                    OnPropertyChanging(() => InventoryModelTestingID);
                    inventoryModelTestingID = value;
                    OnPropertyChanged(() => InventoryModelTestingID);
                }
            }
        }
        private int inventoryModelTestingID;

        /// <summary>
        /// A byte is a value type and never null, so the required attribute cannot catch 0 here;
        /// the constructor starts it at 1.
        /// </summary>
        [NordabexRequired("test months")]
        public byte TestMonths
        {
            get { return testMonths; }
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
        private byte testMonths;

        [NordabexRequired("testing schedule")]
        public TestingSchedule TestingSchedule
        {
            get { return testingSchedule; }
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
        private TestingSchedule testingSchedule;

        /// <summary>
        /// Array inequality compares references, so a new array holding the same bytes still counts
        /// as a change and raises notifications.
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
        private byte[] rowVersion;

        /// <summary>
        /// Compared by reference: assigning a different instance with equal contents still raises
        /// notifications.
        /// </summary>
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
        private InventoryModel inventoryModel;
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Validation starts off, so a fresh instance reports no errors until a caller enables it.
        /// The month count is set through the field, so construction raises no notification.
        /// </summary>
        public InventoryModelTestingViewModel()
        {
            IsDataAnnotationValidationEnabled = false;
            testMonths = 1;
        }

        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Maps this instance onto a new InventoryModelTesting through the static AutoMapper
        /// configuration.
        /// </summary>
        public InventoryModelTesting ToModel()
        {
            return Mapper.Map<InventoryModelTestingViewModel, InventoryModelTesting>(this);
        }
        /// <summary>
        /// Builds a view model from an InventoryModelTesting through the static AutoMapper
        /// configuration.
        /// </summary>
        public static InventoryModelTestingViewModel FromModel(InventoryModelTesting model)
        {
            return Mapper.Map<InventoryModelTesting, InventoryModelTestingViewModel>(model);
        }
        #endregion Public Methods
    }
}
