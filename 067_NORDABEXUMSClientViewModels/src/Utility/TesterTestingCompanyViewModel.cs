using NORDABEX.UMS.Shared.Models;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    /// <summary>
    /// Provides visual abstraction of <see cref="TesterTestingCompany"/> control properties
    /// </summary>
    public class TesterTestingCompanyViewModel : ViewModelBase<TesterTestingCompany>
    {
        /// <summary>
        /// Provides visual abstraction of <seealso cref="TesterTestingCompany"/>.TesterTestingCompanyID
        /// </summary>
        public int TesterTestingCompanyID
        {
            get
            {
                return Model.TesterTestingCompanyID;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <seealso cref="TesterTestingCompany"/>.IsPrimary
        /// </summary>
        public bool IsPrimary
        {
            get
            {
                return Model.IsPrimary;
            }
            set
            {
                if (Model.IsPrimary != value)
                {
                    Model.IsPrimary = value;
                    OnPropertyChanged(() => IsPrimary);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <seealso cref="TesterTestingCompany"/>.IsDeleted
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return Model.IsDeleted;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TesterTestingCompany"/>.TesterID
        /// </summary>
        public int TesterID
        {
            get
            {
                // If Tester is null, for example when built with IgnoreTester, the id is read from
                // the record's tester.
                if (Tester == null)
                {
                    return Model.Tester.TesterID;
                }
                return Tester.TesterID;
            }
        }

        private TesterViewModel _Tester;
        /// <summary>
        /// Provides visual abstraction of <see cref="TesterTestingCompany"/>.Tester
        /// </summary>
        public TesterViewModel Tester
        {
            get
            {
                return _Tester;
            }
            set
            {
                if (_Tester != value)
                {
                    _Tester = value;
                    if (value != null)
                    {
                        // The record and this view-model share the same tester model object.
                        Model.Tester = value.Model;
                    }
                    else
                    {
                        // Clearing the tester or the company stores an empty object on the record,
                        // never null.
                        Model.Tester = new Tester();
                    }
                    OnPropertyChanged(() => Tester);
                    OnPropertyChanged(() => TesterID);
                }
            }
        }

        private TestingCompanyViewModel _TestingCompany;
        /// <summary>
        /// Provides visual abstraction of <see cref="TesterTestingCompany"/>.TestingCompany
        /// </summary>
        public TestingCompanyViewModel TestingCompany
        {
            get
            {
                return _TestingCompany;
            }
            set
            {
                if (_TestingCompany != value)
                {
                    _TestingCompany = value;
                    if (value != null)
                    {
                        Model.TestingCompany = value.Model;
                    }
                    else
                    {
                        Model.TestingCompany = new TestingCompany();
                    }
                    OnPropertyChanged(() => TestingCompany);
                    // TestingCompanyName is derived from TestingCompany, so it is refreshed at the
                    // same time.
                    OnPropertyChanged(() => TestingCompanyName);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TesterTestingCompany"/>.TestingCompany.TestingCompanyName
        /// </summary>
        public string TestingCompanyName
        {
            get
            {
                if (TestingCompany == null)
                {
                    return string.Empty;
                }
                return TestingCompany.TestingCompanyName;
            }
        }

        /// <summary>
        /// Create abstraction of <see cref="TesterTestingCompany"/> instance
        /// </summary>
        public TesterTestingCompanyViewModel(TesterTestingCompany TesterTestingCompany)
            : this(TesterTestingCompany, false)
        {
        }
        /// <summary>
        /// IgnoreTester is set when TesterViewModel builds its links. This avoids creating a tester
        /// view-model from inside a tester view-model over and over.
        /// </summary>
        internal TesterTestingCompanyViewModel(TesterTestingCompany TesterTestingCompany, bool IgnoreTester)
            : base(TesterTestingCompany)
        {
            // Both children are filled in before they are wrapped, so the wrappers below never get
            // a null model.
            if (Model.Tester == null)
            {
                Model.Tester = new Tester();
            }
            if (Model.TestingCompany == null)
            {
                Model.TestingCompany = new TestingCompany();
            }
            if (!IgnoreTester)
            {
                _Tester = new TesterViewModel(Model.Tester);
            }

            // The company is always wrapped, even when the tester is skipped. This means
            // TestingCompanyName only falls back to empty after TestingCompany has been set to
            // null.
            _TestingCompany = new TestingCompanyViewModel(Model.TestingCompany);
        }
    }
}
