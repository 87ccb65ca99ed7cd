/*
 * Holds the user name and password for a secured request. SecuredRequest creates an empty instance
 * the first time its SecuritySubject is read, so both strings start out null until set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class holds credentials to authenticate client.  
  /// </summary>  
  [Serializable]
  [DebuggerStepThrough()]
  [XmlType("secrtySbj", Namespace="http://ws.taxwareenterprise.com")]
  [DataContract(Name="secrtySbj", Namespace="http://ws.taxwareenterprise.com")]
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public class SecuritySubject
  {
    /// <summary>
    /// Serialized as usrname by both the XML and the data-contract serializers.
    /// </summary>
    [XmlElement("usrname")]
    [DataMember(Name="usrname")]
    public virtual String UserName {get; set;}
    [XmlElement("pswrd")]
    [DataMember(Name="pswrd")]
    public virtual String Password {get; set;}
  }
}
