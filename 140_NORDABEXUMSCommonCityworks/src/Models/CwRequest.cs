/*
 * Models one Cityworks service request and flattens its nested problem leaf, problem address and
 * customer call into single properties for callers and the serializer. Several flat getters create
 * and store an empty nested object when one is missing, so reading a value can change the
 * instance. ServiceName, ProblemCode, Description, Priority and SubmitTo instead return
 * placeholders without storing anything. Status text is turned into a numeric UMS status, and
 * InitiatedBy converts between a "Last, First M" string and the InitiatedByUser employee.
 */
using NORDABEX.UMS.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [DataContract]
    public class CwRequest : ModelBase, IRequestStatus
    {
        private int _serviceID;
        private RequestStatusMode _requestStatusMode;
        private string _detail;
        private string _fullDetail;

        /// <summary>
        /// Only instances built through this constructor start in Create mode.
        /// DataContractSerializer does not run constructors when it deserializes, so a deserialized
        /// request takes its mode from the data.
        /// </summary>
        public CwRequest()
        {
            _requestStatusMode = RequestStatusMode.Create; 
        }

        [DataMember]
        public string FullDetail
        {
            get { return _fullDetail; }
            set { _fullDetail = value; }
        }

        [DataMember]
        public RequestStatusMode RequestStatusMode
        {
            get { return _requestStatusMode; }
            set { _requestStatusMode = value; }
        }

        [DataMember]
        public string Detail
        {
            get { return _detail; }
            set { _detail = value; }
        }

        /// <summary>
        /// Copies the problem address and customer call references from umsInfo, so both requests
        /// then share those objects. A change made through one request, for example through
        /// CompanyID, shows in the other. A null argument throws ArgumentException, and ProblemLeaf
        /// and every other member are left as they were.
        /// </summary>
        public void PopulateUmsInfo(CwRequest umsInfo)
        {
            if (umsInfo == null)
            {
                throw new ArgumentException("umsInfo");
            }
            ProblemAddress = umsInfo.ProblemAddress;
            CustCall = umsInfo.CustCall;
        }

        // IRequestStatus
        [DataMember]
        public int ServiceID
        {
            get
            {
                return _serviceID;
            }

            set
            {
                _serviceID = value;
            }
        }

        /// <summary>
        /// Reading this creates and stores an empty CwProblemLeaf when none is set, then returns
        /// that leaf's CategoryId. DomainID and ProblemSID below work the same way.
        /// </summary>
        public decimal ReqCustFieldCatID
        {
            get
            {
                if (ProblemLeaf == null)
                {
                    ProblemLeaf = new CwProblemLeaf();
                }
                return ProblemLeaf.CategoryId;
            }
        }

        public decimal DomainID
        {
            get
            {
                if (ProblemLeaf == null)
                {
                    ProblemLeaf = new CwProblemLeaf();
                }
                return ProblemLeaf.DomainId;
            }
        }

        public decimal ProblemSID
        {
            get
            {
                if (ProblemLeaf == null)
                {
                    ProblemLeaf = new CwProblemLeaf();
                }
                return ProblemLeaf.ProblemLeafSID;
            }
        }

        /// <summary>
        /// Unlike the other leaf getters, this one also sets ProbCategory to String.Empty on a leaf
        /// it creates, so it returns "" in that case.
        /// </summary>
        public string ProblemCategory
        {
            get
            {
                if (ProblemLeaf == null)
                {
                    ProblemLeaf = new CwProblemLeaf();
                    ProblemLeaf.ProbCategory = String.Empty;
                }
                return ProblemLeaf.ProbCategory;
            }
        }

        /// <summary>
        /// The getter creates ProblemAddress when it is missing, and this property is a DataMember,
        /// so serializing a request with no address adds an empty one. The setter also creates the
        /// address before storing the value. LocationNo and LocationID follow this pattern, and
        /// AccountNo does the same with CustCall.
        /// </summary>
        [DataMember]
        public int CompanyID
        {
            get
            {
                if (ProblemAddress == null)
                {
                    ProblemAddress = new CwProblemAddress();
                }
                return ProblemAddress.CompanyID;
            }
            set
            {
                if (ProblemAddress == null)
                {
                    ProblemAddress = new CwProblemAddress();
                }
                ProblemAddress.CompanyID = value;
            }
        }

        [DataMember]
        public String LocationNo
        {
            get
            {
                if (ProblemAddress == null)
                {
                    ProblemAddress = new CwProblemAddress();
                }
                return ProblemAddress.LocationNo;
            }
            set
            {
                if (ProblemAddress == null)
                {
                    ProblemAddress = new CwProblemAddress();
                }
                ProblemAddress.LocationNo = value;
            }
        }

        [DataMember]
        public int LocationID
        {
            get
            {
                if (ProblemAddress == null)
                {
                    ProblemAddress = new CwProblemAddress();
                }
                return ProblemAddress.LocationID;
            }
            set
            {
                if (ProblemAddress == null)
                {
                    ProblemAddress = new CwProblemAddress();
                }
                ProblemAddress.LocationID = value;
            }
        }

        [DataMember]
        public String AccountNo
        {
            get
            {
                if (CustCall == null)
                {
                    CustCall = new CwCustomerCall();
                }
                return CustCall.AcctNum;
            }
            set
            {
                if (CustCall == null)
                {
                    CustCall = new CwCustomerCall();
                }
                CustCall.AcctNum = value;
            }
        }

        /// <summary>
        /// Returns the same ProbCategory as ProblemCategory, but gives "" without creating a leaf.
        /// ProblemCode, Description and Priority below also leave a missing leaf missing.
        /// </summary>
        public string ServiceName
        {
            get
            {
                if (ProblemLeaf == null)
                {
                    return String.Empty;
                }
                return ProblemLeaf.ProbCategory;
            }
        }

        public string ProblemCode
        {
            get
            {
                if (ProblemLeaf == null)
                {
                    return string.Empty;
                }
                return ProblemLeaf.ProblemLeafCode;
            }
        }

        public string Description
        {
            get
            {
                if (ProblemLeaf == null)
                {
                    return string.Empty;
                }
                return ProblemLeaf.ProblemLeafDesc;
            }
        }

        public string Priority
        {
            get
            {
                if (ProblemLeaf == null)
                {
                    return string.Empty;
                }
                return ProblemLeaf.Priority;
            }
        }
        /// <summary>
        /// Computed from Status on every read and not serialized; ConvertStatusToID holds the
        /// mapping.
        /// </summary>
        public int UmsStatusID
        {
            get
            {
                return ConvertStatusToID(Status);
            }
        }

        [DataMember]
        public decimal RequestID { get; set; }

        [DataMember]
        public CwProblemLeaf ProblemLeaf { get; set; }


        [DataMember]
        public CwProblemAddress ProblemAddress { get; set; }

        [DataMember]
        public CwCustomerCall CustCall { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string Cancel { get; set; }

        [DataMember]
        public CwEmployee InitiatedByUser { get; set; }

        [DataMember]
        public DateTime? DateTimeInit { get; set; }

        [DataMember]
        public DateTime? DateSubmitTo { get; set; }


        [DataMember]
        public DateTime? DateTimeClosed { get; set; }

        [DataMember]
        public string ClosedBy { get; set; }

        /// <summary>
        /// Always returns the CIS label from CityworksConstants; it has no setter and is not a
        /// DataMember.
        /// </summary>
        public string InitiatedByApp
        {
            get { return CityworksConstants.INITIATEDBYAPP_CIS; }
        }

        [DataMember]
        public string Text1 { get; set; }

        [DataMember]
        public string Text2 { get; set; }

        [DataMember]
        public string Text3 { get; set; }

        /// <summary>
        /// When there is no leaf or no assigned employee, the getter returns a fresh CwEmployee
        /// (EmployeeSID -99) that is not stored, so changes made to it are lost. Assign an employee
        /// through the setter instead, which creates the leaf if needed.
        /// </summary>
        [DataMember]
        public CwEmployee SubmitTo
        {
            get
            {
                if (ProblemLeaf == null || ProblemLeaf.SubmitTo == null)
                {
                    return new CwEmployee();
                }
                return ProblemLeaf.SubmitTo;
            }
            set
            {
                if (ProblemLeaf == null)
                {
                    ProblemLeaf = new CwProblemLeaf();
                }
                ProblemLeaf.SubmitTo = value;
            }
        }

        [DataMember]
        public string InitiatedBy
        {
            // Returns the employee's Name in the "Last, First M" form built by CwEmployee, or ""
            // when no employee is set.
            get
            {
                if (InitiatedByUser == null)
                {
                    return String.Empty;
                }
                return InitiatedByUser.Name;
            }
            set
            {
                // InitiatedByUser is created here even for empty input, before any parsing
                // happens.
                if (InitiatedByUser == null)
                {
                    InitiatedByUser = new CwEmployee();
                }

                // Empty or null input stops here, leaving any earlier names unchanged; input
                // without a comma also changes no names.
                string strTemp = value;
                if (String.IsNullOrEmpty(strTemp))
                {
                    return;
                }
                // Everything before the first comma becomes LastName. Every occurrence of LastName
                // followed by ", " is then removed, and the rest is split at its first space.
                // Example: "Smith, Ann B" gives LastName "Smith" and remainder "Ann B", then
                // FirstName "Ann" and MiddleInitial "B".
                int i = strTemp.IndexOf(",");
                if (i >= 0)
                {
                    int j = i;
                    if (j < 0)
                    {
                        j = 0;
                    }
                    InitiatedByUser.LastName = strTemp.Substring(0, j);
                    strTemp = strTemp.Replace(InitiatedByUser.LastName + ", ", "");
                    int k = strTemp.IndexOf(" ");
                    if (k >= 0)
                    {
                        InitiatedByUser.FirstName = strTemp.Substring(0, k);
                        InitiatedByUser.MiddleInitial = strTemp.Substring(k + 1, strTemp.Length - (k + 1));
                        return;
                    }
                    // With no space left, the whole remainder becomes FirstName and MiddleInitial
                    // keeps its previous value, so "Smith, Ann" gives FirstName "Ann". Input with
                    // no space after the comma, such as "Smith,Ann", is not shortened by the
                    // replace, so FirstName becomes "Smith,Ann".
                    InitiatedByUser.FirstName = strTemp.Substring(0, strTemp.Length);

                }
            }
        }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string ProbLocation { get; set; }

        /// <summary>
        /// Compares text case-insensitively under the current culture. "Open" and "Pending" give 1,
        /// "Closed" and "Complete" give 2, and "Cancel" gives 5. Any other text, including null or
        /// "Cancelled", falls through to 1.
        /// </summary>
        private int ConvertStatusToID(String StatusString)
        {
            if (String.Equals(StatusString, "Open", StringComparison.CurrentCultureIgnoreCase))
            {
                return 1;
            }
            if (String.Equals(StatusString, "Closed", StringComparison.CurrentCultureIgnoreCase))
            {
                return 2;
            }
            if (String.Equals(StatusString, "Complete", StringComparison.CurrentCultureIgnoreCase))
            {
                return 2;
            }
            if (String.Equals(StatusString, "Cancel", StringComparison.CurrentCultureIgnoreCase))
            {
                return 5;
            }
            if (String.Equals(StatusString, "Pending", StringComparison.CurrentCultureIgnoreCase))
            {
                return 1;
            }
            return 1;
        }
    }
}
