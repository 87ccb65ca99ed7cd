/*
 * Holds a company's portal settings: a registration option and a CYLAVEL configuration object,
 * keyed by company through ModelBase.ModelID. PortalRegistrationOption pairs its own ID, also
 * stored in ModelID, with a text description.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Portal
{
    [Serializable, DataContract]
    public class CompanyPortalConfiguration : ModelBase
    {

        /// <summary>
        /// Has no DataMember attribute, so the data contract serializer does not write it under
        /// this name. Its value lives only in ModelID.
        /// </summary>
        public int CompanyID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public PortalRegistrationOption RegistrationOption { get; set; }

        [DataMember]
        public CYLAVEL.Config.CYLAVELConfig Configuration { get; set; }

    }

    [Serializable, DataContract]
    public class PortalRegistrationOption : ModelBase
    {
        [DataMember]
        public int PortalRegistrationOptionID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        /// <summary>
        /// Backing field for RegistrationDescription; it starts null.
        /// </summary>
        private string _portalRegistrationOption;
        [DataMember]
        public string RegistrationDescription
        {
            get { return _portalRegistrationOption; }
            set { _portalRegistrationOption = value; }
        }
    }
}
