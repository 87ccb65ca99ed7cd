/*
 * Wraps a TestingResult for binding. It turns the result's test result, certificate, calibration
 * and testing company into child view models, keeps each paired with the matching model reference,
 * and passes date and note straight through to Model. The constructor gives every missing child a
 * default model before the wrappers are built, so each child wrapper starts non-null. Validation
 * attributes set the required fields and limits, but the error indexer stays silent until
 * IsValidating is set. Custom field links report edits to their items as a HasChanges notice.
 */
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

namespace NORDABEX.UMS.Client.ViewModels.Utility
{
    using Company = NORDABEX.UMS.Shared.Models.Company;
    /// <summary>
    /// Provides visual abstraction of <see cref="TestingResult"/> control properties
    /// </summary>
    public class TestingResultViewModel : ViewModelBase<TestingResult>
    {
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.TestingResultID
        /// </summary>
        public int TestingResultID
        {
            get
            {
                return Model.TestingResultID;
            }
        }

        /// <summary>
        /// Set in the constructor and replaced afterwards only through the Result setter.
        /// </summary>
        private TestResultViewModel _Result;
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.Result
        /// </summary>
        [NordabexRequired("test result")]
        [NordabexRangeProperty("TestResultID", 1, int.MaxValue, ClientExceptionName.Validation_ComboBoxRequired, "test result")]
        public TestResultViewModel Result
        {
            get
            {
                return _Result;
            }
            set
            {
                if (_Result != value)
                {
                    _Result = value;
                    // Null becomes a fresh empty TestResult on the model, so Model.Result stays
                    // non-null while the wrapper field is null. TestResultID then reports 0, which
                    // fails the rule on Result that the chosen TestResultID lie between 1 and
                    // int.MaxValue.
                    if (value != null)
                    {
                        Model.Result = value.Model;
                    }
                    else
                    {
                        Model.Result = new TestResult();
                    }
                    OnPropertyChanged(() => Result);
                    // TestResultID is derived from Result, so it is announced with it.
                    OnPropertyChanged(() => TestResultID);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.Result.TestResultID
        /// </summary>
        public int TestResultID
        {
            get
            {
                // 0 stands for no result chosen and falls below the minimum of 1 required on
                // Result.
                if (Result == null)
                {
                    return 0;
                }
                return Result.TestResultID;
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.TestDate
        /// </summary>
        public DateTime TestDate
        {
            get
            {
                return Model.TestDate;
            }
            set
            {
                if (Model.TestDate != value)
                {
                    Model.TestDate = value;
                    OnPropertyChanged(() => TestDate);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.TestNote
        /// </summary>
        [NordabexRequired("note")]
        [NordabexStringLength(500, ClientExceptionName.Validation_StringLengthMaximum, "note", "500")]
        public string TestNote
        {
            get
            {
                return Model.TestNote;
            }
            set
            {
                if (Model.TestNote != value)
                {
                    Model.TestNote = value;
                    OnPropertyChanged(() => TestNote);
                }
            }
        }

        private CertificateViewModel _Certificate;
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.Certification
        /// </summary>
        [NordabexRequired("certification")]
        public CertificateViewModel Certification
        {
            get
            {
                return _Certificate;
            }
            set
            {
                if (_Certificate != value)
                {
                    _Certificate = value;
                    if (value != null)
                    {
                        Model.Certification = value.Model;
                    }
                    else
                    {
                        // As with Result, clearing the certificate leaves an empty Certificate on
                        // the model instead of null.
                        Model.Certification = new Certificate();
                    }
                    OnPropertyChanged(() => Certification);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.Certification.CertID
        /// </summary>
        public int CertID
        {
            get
            {
                // Reads through the wrapper, giving 0 when no certificate wrapper is set.
                if (Certification == null)
                {
                    return 0;
                }
                return Certification.CertID;
            }
        }

        private CalibrationViewModel _Calibration;
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.Calibration
        /// </summary>
        [NordabexRequired("calibration")]
        public CalibrationViewModel Calibration
        {
            get
            {
                return _Calibration;
            }
            set
            {
                if (_Calibration != value)
                {
                    _Calibration = value;
                    if (value != null)
                    {
                        Model.Calibration = value.Model;
                    }
                    else
                    {
                        // Clearing the calibration likewise leaves an empty Calibration on the
                        // model.
                        Model.Calibration = new Calibration();
                    }
                    OnPropertyChanged(() => Calibration);
                }
            }
        }
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.Calibration.CalibrationID
        /// </summary>
        public int CalibrationID
        {
            get
            {
                if (Calibration == null)
                {
                    return 0;
                }
                return Calibration.CalibrationID;
            }
        }

        private TestingCompanyViewModel _TestingCompany;
        /// <summary>
        /// Provides visual abstraction of <see cref="TestingResult"/>.TestingCompany
        /// </summary>
        [NordabexRequired("testing company")]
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
                }
            }
        }

        private DeepObservableCollection<CustomFieldLinkViewModel> customFields;
        /// <summary>
        /// Provides the custom field links of the testing result.
        /// </summary>
        public DeepObservableCollection<CustomFieldLinkViewModel> Links
        {
            get => customFields;
            set
            {
                if (customFields != value)
                {
                    // The handler is detached from the old collection before the swap, so a
                    // replaced collection no longer raises HasChanges here. Links still returns
                    // the old collection at this point, because the field is written only
                    // afterwards.
                    if (customFields != null)
                    {
                        Links.ItemChanged -= Links_ItemChanged;
                    }
                    customFields = value;
                    if (customFields != null)
                    {
                        // Hooked to the new collection so that edits inside any link item surface
                        // as a HasChanges notice.
                        Links.ItemChanged += Links_ItemChanged;
                    }
                    OnPropertyChanged(() => Links);
                }
            }
        }

        private bool _IsValidating;
        public bool IsValidating
        {
            get
            {
                return _IsValidating;
            }
            set
            {
                if (_IsValidating != value)
                {
                    _IsValidating = value;
                    // Every property is announced so bound controls re-query the indexer and show
                    // or drop their error text.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // Same gate as the other view models: until IsValidating is true, every column
                // reports an empty error.
                if (!IsValidating)
                {
                    return string.Empty;
                }
                return base[columnName];
            }
        }

        /// <summary>
        /// Defaults are written onto the argument before any wrapper below is built from Model's
        /// children. Company gets a default here but has no wrapper in this class.
        /// </summary>
        public TestingResultViewModel(TestingResult TestingResult)
            : base(TestingResult)
        {
            /*** Create Missing Children ***/
            if (TestingResult.Certification == null)
            {
                TestingResult.Certification = new Certificate();
            }
            if (TestingResult.Calibration == null)
            {
                TestingResult.Calibration = new Calibration();
            }
            if (TestingResult.Result == null)
            {
                TestingResult.Result = new TestResult();
            }
            if (TestingResult.Company == null)
            {
                TestingResult.Company = new Company();
            }
            if (TestingResult.TestingCompany == null)
            {
                TestingResult.TestingCompany = new NORDABEX.UMS.Shared.Models.TestingCompany();
            }

            // Wrappers go straight into the backing fields, not through the setters. As a result,
            // no change notices are raised during construction and the model references are left
            // as they are.
            _Result = new TestResultViewModel(Model.Result);
            // The public CertificateViewModel constructor passes IgnoreTester as false, so this
            // certificate builds a TesterViewModel of its own tester.
            _Certificate = new CertificateViewModel(Model.Certification);
            _TestingCompany = new TestingCompanyViewModel(Model.TestingCompany);
            _Calibration = new CalibrationViewModel(Model.Calibration);
        }

        /// <summary>
        /// Any change inside a link item is reported only as HasChanges; adds and removes on the
        /// collection itself are not handled here.
        /// </summary>
        private void Links_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            OnPropertyChanged(() => HasChanges);
        }
    }
}
