/*
 * Wraps a DataTypeEnum value as a model: the constructor taking the enum stores its integer as
 * DataTypeID (the inherited ModelID) and its member name as Name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class DataType : ModelBase {
        [DataMember]
        public int DataTypeID {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public string Name {
            get;
            set;
        }

        public DataType() {
        }

        public DataType(DataTypeEnum dataTypeEnum) {
            DataTypeID = (int) dataTypeEnum;
            Name = dataTypeEnum.ToString();
        }
    }
}
