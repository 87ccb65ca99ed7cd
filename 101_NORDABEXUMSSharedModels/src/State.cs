/*
 * Serializable state record that the contract serializer moves as one unit. StateID reads and
 * writes the base ModelID, the abbreviation and name are plain strings, and the record links to
 * its Country and to a collection of County items.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]

    public class State : ModelBase
    {
        string strStateAbv;
        string strStateName;

        Country cryCountry;
        /// <summary>
        /// Not created by the class, so Counties stays null until a caller assigns a collection.
        /// </summary>
        private ModelCollection<County> _counties;

        [DataMember]
        public ModelCollection<County> Counties
        {
            get {return _counties; }
            set { _counties = value; }
        }

        [DataMember]
        public virtual Int32 StateID
        {
            get
            {
                return ModelID;
            }
            set
            {
                ModelID = value;
            }
        }

        [DataMember]
        public virtual string StateAbv
        {
            get
            {
                return strStateAbv;
            }
            set
            {
                strStateAbv = value;
            }
        }

        [DataMember]
        public virtual string StateName
        {
            get
            {
                return strStateName;
            }
            set
            {
                strStateName = value;
            }
        }

        [DataMember]
        public virtual Country Country
        {
            get
            {
                return cryCountry;
            }
            set
            {
                cryCountry = value;
            }
        }

        /// <summary>
        /// Independent of StateID and ModelID; it is set and read separately, together with the
        /// row-version bytes in CountryStateRowVersion.
        /// </summary>
        [DataMember]
        public Int32 CountryStateID { get; set; }

        [DataMember]
        public Byte[] CountryStateRowVersion { get; set; }

    }
}
