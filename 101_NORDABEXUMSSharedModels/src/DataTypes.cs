using System;
using System.Runtime.Serialization;
#region NameSpace
namespace NORDABEX.UMS.Shared.Models
{
    #region Class
    /// <summary>
    /// Determines the data type of the property sent from the server.
    /// 
    /// </summary>
    [DataContract]
    [Serializable]
    public class DataTypes : ModelBase
    {
        #region Fields
        /// <summary>
        /// Backing fields for the data type code and its description.
        /// </summary>
        private string strDataType;
        private string strDataTypeDesc;
        private DataTypeType dataTypeType;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Property Type: DataTypeID
        /// Purpose: Gets and Sets the DataTypeID
        /// </summary>
        [DataMember]
        public virtual int DataTypeID
        {
            get { return base.ModelID; }
            // Each setter raises a change notice after storing the value, so bound views refresh
            // even when the value has not changed.
            set
            {
                base.ModelID = value;
                // The lambda names the property; renaming the property renames the notice with it.
                this.OnPropertyChanged(() => DataTypeID);
            }
        }

        /// <summary>
        /// Property Type: DataType
        /// Purpose: Gets and Sets the DataType
        /// </summary>
        [DataMember]
        public virtual string DataType
        {
            get { return strDataType; }
            set
            {
                strDataType = value;
                this.OnPropertyChanged(() => DataType);
            }
        }

        /// <summary>
        /// Property Type: DataTypeDesc
        /// Purpose: Gets and Sets the DataTypeDesc
        /// </summary>
        [DataMember]
        public virtual string DataTypeDesc
        {
            get { return strDataTypeDesc; }
            set
            {
                strDataTypeDesc = value;
                this.OnPropertyChanged(() => DataTypeDesc);
            }
        }

        /// <summary>
        /// Property Type: DataTypeType
        /// Purpose: Gets and Sets the DataTypeType
        /// </summary>
        [DataMember]
        public virtual DataTypeType DataTypeType
        {
            get { return this.dataTypeType; }
            set
            {
                this.dataTypeType = value;
                // Uses this.DataTypeType to refer to the property rather than the type of the same
                // name.
                this.OnPropertyChanged(() => this.DataTypeType);
            }
        }

        #endregion Properties
    }
    #endregion Class
}
#endregion NameSpace
