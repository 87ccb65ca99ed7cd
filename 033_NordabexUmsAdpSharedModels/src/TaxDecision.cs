using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class defines a response to a particular "issue" appearing in the course of a tax calculation.  Common "issues" include a better taxability code for an ItmLine or the addition of an item for taxation.
  /// </summary>  
  [Serializable]
  [DebuggerStepThrough()]
  [XmlType("txDecis",Namespace="http://ws.taxwareenterprise.com")]
  [DataContract(Name="txDecis", Namespace="http://ws.taxwareenterprise.com")]
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public class TaxDecision  
  {
    /// <summary>
    /// Describes the severity of the issue this TxDecision responds to.
    /// </summary>
    [XmlElement("severity")]
    [DataMember(Name="severity")]
    public virtual String Severity {get; set;}
    /// <summary>
    /// A collection of identifiers for the TxDecision.
    /// </summary>
    [XmlElement("id")]
    [DataMember(Name="id")]
    public virtual String ID {get; set;}
    /// <summary>
    /// Parenthesized description of the nature of the issue.
    /// </summary>
    [XmlElement("dscrp")]
    [DataMember(Name="dscrp")]
    public virtual String Description {get; set;}
    /// <summary>
    /// Contains TaxCode which is relevant to resolving the tax calculation issue.  
    /// </summary>
    [XmlElement("dtls")]
    [DataMember(Name="dtls")]
    public virtual String Detail {get; set;}
  }
}
