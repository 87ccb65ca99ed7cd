using System;
using System.Linq;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Faults
{
    /// <summary>
    ///     [Description] CityworksFault provides data to the WCF proxies from the WCF services.
    /// </summary>
    [DataContract]
    public class CityworksFault
    {
        private string _message;
        public CityworksFault(String msg)
        {
            _message = msg;
        }

        [DataMember]
        public string ErrorMessage { get { return _message; } set { _message = value; } }
    }
}
