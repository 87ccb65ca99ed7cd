using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.CountryAddress
{
    /// <summary>
    /// One line of a country's address layout. SortOrder places the line among the others for the
    /// same CountryID. AddressLayoutLine and AddressDisplayLine are stored separately.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AddressLayout : ModelBase
    {
        #region Class Data Members

        /// <summary>
        /// Creates a new instance of the AddressLayout object.
        /// </summary>
        public AddressLayout()
        {
        }

        /// <summary>
        /// Country Address Layout AddressLayoutIDent
        /// </summary>
        [DataMember]
        public virtual int AddressLayoutID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        /// <summary>
        /// These backing fields only pass values through, and nothing is validated.
        /// </summary>
        private int intCountryID;
        /// <summary>
        ///  Country ID
        /// </summary>
        [DataMember]
        public virtual int CountryID
        {
            get { return intCountryID; }
            set { intCountryID = value; }
        }

        private string strAddressLayoutLine;
        /// <summary>
        /// Address Layout data
        /// </summary>
        [DataMember]
        public virtual string AddressLayoutLine
        {
            get { return strAddressLayoutLine; }
            set { strAddressLayoutLine = value; }
        }

        private int intSortOrder;
        /// <summary>
        /// Sort Order
        /// </summary>
        [DataMember]
        public virtual int SortOrder
        {
            get { return intSortOrder; }
            set { intSortOrder = value; }
        }

        private string strAddressDisplayLine;
        /// <summary>
        /// Address Display Line data
        /// </summary>
        [DataMember]
        public virtual string AddressDisplayLine
        {
            get { return strAddressDisplayLine; }
            set { strAddressDisplayLine = value; }
        }

        /// <summary>
        /// Last Altered Date
        /// </summary>
        [DataMember]
        public virtual DateTime DateAltered { get; set; }

        /// <summary>
        /// Last Altered User
        /// </summary>
        [DataMember]
        public virtual User UserAltered { get; set; }

        #endregion
    }

}
