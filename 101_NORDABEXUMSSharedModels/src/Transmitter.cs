/*
 * Serializable transmitter, a Device over TranModel, that adds a transponder string and a decimal
 * frequency; TransmitterID aliases the base ModelID.
 */
using System;
using System.Runtime.Serialization;
 
namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class Transmitter : Device<TranModel>
    {
        private string strTransponder;
        private Decimal decFrequency;

        [DataMember]
        public virtual Int32 TransmitterID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual string Transponder
        {
            get { return strTransponder; }
            set { strTransponder = value; }
        }

        /// <summary>
        /// Not virtual, unlike the other properties here, so subclasses cannot override it.
        /// </summary>
        [DataMember]
        public Decimal Frequency
        {
            get { return decFrequency; }
            set { decFrequency = value; }
        }
    }
}
