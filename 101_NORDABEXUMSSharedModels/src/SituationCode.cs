/*
 * Holds one situation code as a serializable data contract built on CodeLibraryBase, linking it to
 * a WorkOrderCode and a Company. SituationCodeID is stored in the base CodeID, and every other
 * member is a plain get/set with no checks.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// 
    /// A wrapper class that will hold 
    /// all information about what
    /// situtation in the field caused
    /// an instance of a work order type to be
    /// generated
    /// 
    /// Verion 1.1
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class SituationCode : CodeLibraryBase
    {
        #region Constructors
        /// <summary>
        /// Explicitly runs the CodeLibraryBase constructor before this class's own empty body.
        /// </summary>
        public SituationCode() : base() { }
        #endregion Constructors
        #region Class Variables
        private int intWorkOrderCodeID;
        private int intCompanyID;
        private WorkOrderCode wocWorkOrderCode; 
        private Company cmpCompany;
        #endregion Class Variables
        #region Properties
        [DataMember]
        public virtual int SituationCodeID
        {
            get { return base.CodeID; }
            set { base.CodeID = value; }
        }

        /// <summary>
        /// WorkOrderCodeID and CompanyID have their own fields, apart from the WorkOrderCode and
        /// Company objects. Setting an object does not update its ID, and setting an ID does not
        /// update the object, so code that needs both must set both.
        /// </summary>
        [DataMember]
        public virtual int WorkOrderCodeID
        {
            get { return intWorkOrderCodeID; }
            set { intWorkOrderCodeID = value; }
        }

        [DataMember]
        public virtual int CompanyID
        {
            get { return intCompanyID; }
            set { intCompanyID = value; }
        }

        [DataMember]
        public virtual WorkOrderCode WorkOrderCode
        {
            get { return wocWorkOrderCode; }
            set { wocWorkOrderCode = value; }
        }

        [DataMember]
        public virtual Company Company
        {
            get { return cmpCompany; }
            set { cmpCompany = value; }
        }
        #endregion Properties
    }
}
