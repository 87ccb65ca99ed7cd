using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Nordabex.Ums.Adp.Shared.Faults
{
  /// <summary>
  /// This class holds the faultcode of an error that's occured.  TWE uses this class to communicate errors from the AutoTax services to the web browser.
  /// </summary>
  [Serializable]
  [DataContract(Name="tweFault", Namespace="http://ws.taxwareenterprise.com")]
  [XmlType("tweFault", Namespace="http://ws.taxwareenterprise.com")]
  [XmlRoot("tweFault", Namespace="http://ws.taxwareenterprise.com", IsNullable=false)]
  public class TweFault
  {  
    /// <summary>
    /// Faultcode defining error.
    /// </summary>
    [XmlElement("tweFltCd")]
    [DataMember(Name="tweFltCd")]
    public virtual Int32 Faultcode {get; set;}
    /// <summary>
    /// Detailed message.
    /// </summary>
    [XmlElement("tweFltMsg")]
    [DataMember(Name="tweFltMsg")]
    public virtual String FaultMessage {get; set;}
    /// <summary>
    /// Exception name.
    /// </summary>
    [XmlElement("tweFltExcTp")]
    [DataMember(Name="tweFltExcTp")]
    public virtual String FaultExceptionType {get; set;}
  }
}
