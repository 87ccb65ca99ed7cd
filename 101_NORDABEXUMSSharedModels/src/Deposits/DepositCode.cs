using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    /// <summary>
    /// Represents Deposit entity in the model
    /// </summary>
    [Serializable]
    [DataContract]
    public class DepositCode : CodeLibraryBase
    {
        /// <summary>
        /// Private member variable to store the object.
        /// </summary>
        DepositCategory      _category;
        /// <summary>
        /// Each related object below is created on first read, so its getter never returns null
        /// unless a caller assigns null through the setter.
        /// </summary>
        GLCode               _glCode;
        Company              _company;
        DepositInterestApplication _interestApp;
        DepositRefundCategory      _refundType;
        ModelCollection<DepositInterestTier>     _interestTiers;
        ModelCollection<DepositProcessException> _interestExceptions;
        ModelCollection<DepositProcessException> _refundExceptions;
        ModelCollection<DepositInterestService>    _interestServices;


        /// <summary>
        /// Initializes a new instance of the <see cref="DepositCode"/> class.
        /// </summary>
        public DepositCode()
            : base()
        {
            // A newly created deposit code starts out active. Callers that need an inactive code
            // must clear IsActive after construction.
            this.IsActive = true;
        }

        /// <summary>
        /// Gets or sets the deposit identifier.
        /// </summary>
        /// <value>
        /// The deposit identifier.
        /// </value>
        [DataMember]
        public virtual int DepositID
        {
            get
            {
                // The deposit identifier is the CodeID from CodeLibraryBase, so setting DepositID
                // also changes CodeID.
                return CodeID;
            }
            set
            {
                CodeID = value;
            }
        }

        /// <summary>
        /// Gets or sets the deposit type identifier.
        /// </summary>
        /// <value>
        /// The deposit type identifier.
        /// </value>
        [DataMember]
        public virtual Int32 DepositTypeID
        {
            get
            {
                // Reading this creates a default DepositCategory if none is set, so the value
                // reflects that category's default identifier. Setting it writes into whatever
                // category object is currently attached, so two codes that share one category
                // instance will both see the change.
                return DepositType.DepositTypeID;
            }
            set
            {
                DepositType.DepositTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets the deposit category.
        /// </summary>
        /// <value>
        /// The deposit category.
        /// </value>
        [DataMember]
        public virtual DepositCategory DepositType
        {
            get
            {
                // Creating the category lazily keeps DepositTypeID and similar pass-through
                // properties from throwing on a code that was deserialized without its category.
                if (_category == null)
                {
                    _category = new DepositCategory();
                }
                return _category;
            }
            set
            {
                _category = value;
            }
        }

        /// <summary>
        /// Gets or sets the company identifier.
        /// </summary>
        /// <value>
        /// The company identifier.
        /// </value>
        [DataMember]
        public virtual Int32 CompanyID
        {
            get
            {
                // This passes through to the Company object, which is created on demand, so a
                // fresh code reports the default CompanyID of a new Company.
                return Company.CompanyID;
            }
            set
            {
                Company.CompanyID = value;
            }
        }

        /// <summary>
        /// Gets or sets the company.
        /// </summary>
        /// <value>
        /// The company.
        /// </value>
        [DataMember]
        public virtual Company Company
        {
            get
            {
                if (_company == null)
                {
                    _company = new Company();
                }
                return _company;
            }
            set
            {
                _company = value;
            }
        }

        /// <summary>
        /// Gets or sets the GL code identifier.
        /// </summary>
        /// <value>
        /// The GL code identifier.
        /// </value>
        [DataMember]
        public virtual Int32 GLCodeID
        {
            get
            {
                // This passes through to GLCode. Assigning a different GLCode object afterwards
                // replaces the identifier set here.
                return GLCode.GLCodeID;
            }
            set
            {
                GLCode.GLCodeID = value;
            }
        }

        /// <summary>
        /// Gets or sets the GL code.
        /// </summary>
        /// <value>
        /// The GL code.
        /// </value>
        [DataMember]
        public virtual GLCode GLCode
        {
            get
            {
                if (_glCode == null)
                {
                    _glCode = new GLCode();
                }
                return _glCode;
            }
            set
            {
                _glCode = value;
            }
        }

        /// <summary>
        /// get or set the Interest Application identifier
        /// </summary>
        [DataMember]
        public virtual Int32 InterestApplicationID
        {
            get
            {
                // This passes through to InterestApplication, so it reads the default set by the
                // DepositInterestApplication constructor until something else is assigned.
                return InterestApplication.InterestApplicationID;
            }
            set
            {
                InterestApplication.InterestApplicationID = value;
            }
        }

        /// <summary>
        /// Gets or sets the Interest Application.
        /// </summary>
        /// <value>
        /// Interest Application.
        /// </value>
        [DataMember]
        public virtual DepositInterestApplication InterestApplication
        {
            get
            {
                if (_interestApp == null)
                {
                    _interestApp = new DepositInterestApplication();
                }
                return _interestApp;
            }
            set
            {
                _interestApp = value;
            }
        }

        /// <summary>
        /// get or set the refund type identifier
        /// </summary>
        [DataMember]
        public virtual Int32 DepositRefundTypeID
        {
            get
            {
                // This passes through to DepositRefundType, so it reads the default set by the
                // DepositRefundCategory constructor until something else is assigned.
                return DepositRefundType.DepositRefundTypeID;
            }
            set
            {
                DepositRefundType.DepositRefundTypeID = value;
            }
        }

        /// <summary>
        /// Gets or sets the refund type.
        /// </summary>
        /// <value>
        /// refund type.
        /// </value>
        [DataMember]
        public virtual DepositRefundCategory DepositRefundType
        {
            get
            {
                if (_refundType == null)
                {
                    _refundType = new DepositRefundCategory();
                }
                return _refundType;
            }
            set
            {
                _refundType = value;
            }
        }

        /// <summary>
        /// Gets or sets the deposit cost.
        /// </summary>
        /// <value>
        /// The deposit cost.
        /// </value>
        [DataMember]
        public virtual Decimal DepositCost { get; set; }

        /// <summary>
        /// Gets or sets the refund days.
        /// </summary>
        /// <value>
        /// The refund days.
        /// </value>
        [DataMember]
        public virtual Int16 RefundDays { get; set; }

        /// <summary>
        /// Gets or sets the refund fixed amount.
        /// </summary>
        /// <value>
        /// The refund fixed amount.
        /// </value>
        [DataMember]
        public virtual Decimal RefundFixedAmount { get; set; }

        /// <summary>
        /// Gets or sets the refund percent.
        /// </summary>
        /// <value>
        /// The refund percent.
        /// </value>
        [DataMember]
        public virtual Decimal RefundPercent { get; set; }

        /// <summary>
        /// Gets or sets the interest days
        /// </summary>
        [DataMember]
        public virtual Int16 InterestDays { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is compound interest.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is compound interest; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public virtual Boolean IsCompoundInterest { get; set; }


        /// <summary>
        /// Gets or sets a value indicating if the system should create an open credit
        /// when the deposit refund exceeds the deposit amount
        /// </summary>
        [DataMember]
        public virtual Boolean WillCreateExcessAsOpenCredit { get; set; }

        /// <summary>
        /// Gets or sets the interest tiers.
        /// </summary>
        /// <value>
        /// The interest tiers.
        /// </value>
        [DataMember]
        public virtual ModelCollection<DepositInterestTier> InterestTiers
        {
            get
            {
                // The interest tier collection is created on first read, so callers can add tiers
                // without a null check.
                if (_interestTiers == null)
                {
                    _interestTiers = new ModelCollection<DepositInterestTier>();
                }
                return _interestTiers;
            }
            set
            {
                _interestTiers = value;
            }
        }

        /// <summary>
        /// Gets or sets the interest services.
        /// </summary>
        /// <value>
        /// The interest services.
        /// </value>
        [DataMember]
        public ModelCollection<DepositInterestService> InterestServices
        {
            get
            {
                // The service, interest exception and refund exception collections are also
                // created on first read. ApplyServices and ApplyTranTypes below have no such
                // default and can be null.
                if (_interestServices == null)
                {
                    _interestServices = new ModelCollection<DepositInterestService>();
                }
                return _interestServices;
            }
            set
            {
                _interestServices = value;
            }
        }

        /// <summary>
        /// Gets or sets the interest exceptions.
        /// </summary>
        /// <value>
        /// The interest exceptions.
        /// </value>
        [DataMember]
        public ModelCollection<DepositProcessException> InterestExceptions
        {
            get
            {
                if (_interestExceptions == null)
                {
                    _interestExceptions = new ModelCollection<DepositProcessException>();
                }
                return _interestExceptions;
            }
            set
            {
                _interestExceptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the refund exceptions.
        /// </summary>
        /// <value>
        /// The refund exceptions.
        /// </value>
        [DataMember]
        public ModelCollection<DepositProcessException> RefundExceptions
        {
            get
            {
                if (_refundExceptions == null)
                {
                    _refundExceptions = new ModelCollection<DepositProcessException>();
                }
                return _refundExceptions;
            }
            set
            {
                _refundExceptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the prorate interest
        /// </summary>
        [DataMember]
        public Boolean IsProrateInterest { get; set; }

        /// <summary>
        /// Gets or sets the manual application.
        /// </summary>
        /// <value>
        /// Manual application.
        /// </value>
        [DataMember]
        public Boolean IsManualApplication { get; set; }

        /// <summary>
        /// Gets or sets the deposit.
        /// </summary>
        /// <value>
        /// The deposit.
        /// </value>
        [DataMember]
        public String Deposit { get; set; }

        /// <summary>
        /// Gets or sets the dep code.
        /// </summary>
        /// <value>
        /// The dep code.
        /// </value>
        [DataMember]
        public String DepCode { get; set; }

        /// <summary>
        /// Gets or sets the setup apply based on service collection.
        /// </summary>
        /// <value>
        /// The setup apply based on service collection.
        /// </value>
        [DataMember]
        public ModelCollection<Service> ApplyServices { get; set; }

        /// <summary>
        /// Gets or sets the setup apply based on tran type collection.
        /// </summary>
        /// <value>
        /// The setup apply based on tran type collection.
        /// </value>
        [DataMember]
        public ModelCollection<TranType> ApplyTranTypes { get; set; }
    }
}
