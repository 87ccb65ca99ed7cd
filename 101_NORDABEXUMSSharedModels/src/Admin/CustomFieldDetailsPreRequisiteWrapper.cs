using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Represents Custom Field Details PreRequisite Wrapper entity in the model 
    /// </summary>
    [Serializable]
    [DataContract]
    public class CustomFieldDetailsPreRequisiteWrapper
    {
        /// <summary>
        /// Gets or sets the data types.
        /// </summary>
        /// <value>
        /// The data types.
        /// </value>
        [DataMember]
        public ModelCollection<DataTypes> DataTypes { get; set; }

        /// <summary>
        /// Gets or sets the validations.
        /// </summary>
        /// <value>
        /// The validations.
        /// </value>
        [DataMember]
        public ModelCollection<Validation> Validations { get; set; }
    }
}
