/*
 * Gives a bill status an ID and a description string.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System.Runtime.Serialization;

    public class BillStatus : ModelBase
    {

        #region Fields...

        private string strBillStatus;

        #endregion Fields...

        #region Properties...

        /// <summary>
        /// BillStatusID is an alias of the inherited ModelID, so both always hold the same number.
        /// </summary>
        [DataMember()]
        public virtual int BillStatusID
        {
            get { return this.ModelID; }
            set { this.ModelID = value; }
        }

        [DataMember()]
        public virtual string BillStatusDesc
        {
            get { return this.strBillStatus; }
            set { this.strBillStatus = value; }
        }

        #endregion Properties...
    }
}
