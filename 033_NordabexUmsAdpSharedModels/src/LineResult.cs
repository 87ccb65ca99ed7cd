using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// Defines result of calculation for an individual ItmLine.  
  /// </summary>  
  [Serializable]
  [DebuggerStepThrough()]
  [XmlType("lnRslt", Namespace="http://ws.taxwareenterprise.com")]
  [DataContract(Name="lnRslt", Namespace="http://ws.taxwareenterprise.com")] 
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public class LineResult : ResultBase
  {
    /// <summary>
    /// Line results coming from the service may omit jurRslts. The lazy getter turns that into an
    /// empty list, so callers can iterate without a null check.
    /// </summary>
    private List<JurisdictionResult> _jurRslts;

    /// <summary>
    /// GrossAmount after deduction of discounts and adding of extra charges.
    /// </summary>
    [XmlElement("grossAmt")]
    [DataMember(Name="grossAmt")]
    public virtual Decimal GrossAmount {get; set;}
    /// <summary>
    /// Client-provided line identifier.
    /// </summary>
    [XmlElement("lnId")]
    [DataMember(Name="lnId")]
    public virtual String LineId {get; set;}
    /// <summary>
    /// Operator-visible line number, typically a consecutive number starting at 1.
    /// </summary>
    [XmlElement("lnNm")]
    [DataMember(Name="lnNm")]
    public virtual String LineNumber {get; set;}
    /// <summary>
    /// Calculated tax amount on the ItmLine.
    /// </summary>
    [XmlElement("txAmt")]
    [DataMember(Name="txAmt")]
    public virtual Decimal TaxAmount {get; set;}
    /// <summary>
    /// Line tax rate - decimal value of tax divided by taxable amount
    /// </summary>
    [XmlElement("txRate")]
    [DataMember(Name="txRate")]
    public virtual Decimal TaxRate {get; set;}

    /// <summary>
    /// Collection of jurisdiction results accociated with document tax calculation.
    /// </summary>
    [XmlArray("jurRslts")]
    [DataMember(Name="jurRslts")]
    public virtual List<JurisdictionResult> JurisdictionResults
    {
      // A deserialized result without jurisdiction rows reads as an empty list rather than null.
      // An empty list therefore cannot tell "none returned" apart from "element absent".
      get
      {
        if(_jurRslts == null)
        {
          _jurRslts = new List<JurisdictionResult>();
        }
        return _jurRslts;
      }
      set {_jurRslts = value;}
    }
  }
}
