using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    /// <summary>
    /// Provides visual abstraction of <see cref="TestingCompany"/> control properties
    /// </summary>
    public class TestingCompanyViewModel : ViewModelBase<TestingCompany>
    {
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingCompany"/>.TestingCompanyID.
        /// </summary>
        public int TestingCompanyID
        {
            get
            {
                return Model.TestingCompanyID;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingCompany"/>.TestingCompanyName
        /// </summary>
        public string TestingCompanyName
        {
            get
            {
                return Model.TestingCompanyName;
            }
            set
            {
                // The change event fires only when the name really changes, which avoids extra
                // refreshes and loops between bindings.
                if (Model.TestingCompanyName != value)
                {
                    Model.TestingCompanyName = value;
                    OnPropertyChanged(() => TestingCompanyName);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingCompany"/>.IsActive
        /// </summary>
        public bool IsActive
        {
            get
            {
                // This property is read-only here, so the active state cannot be edited through
                // this view-model.
                return Model.IsActive;
            }
        }

        private readonly AddressViewModel _Address;
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingCompany"/>.Address.
        /// </summary>
        public AddressViewModel Address
        {
            get
            {
                return _Address;
            }
        }

        /// <summary>
        /// Create abstraction of <see cref="TestingCompany"/> instance
        /// </summary>
        public TestingCompanyViewModel(TestingCompany TestingCompany)
            : base(TestingCompany)
        {
            /*** Create Missing Children ***/
            if (Model.Address == null)
            {
                // A missing address is filled with an empty one, so AddressViewModel always wraps
                // an object and never null.
                Model.Address = new Address();
            }
            _Address = new AddressViewModel(Model.Address);
        }
    }
}
