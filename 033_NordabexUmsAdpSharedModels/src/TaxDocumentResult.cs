using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class defines output of AutoTax calculation for a given tw eDocument.  
  /// </summary>  
  [Serializable]
  [DebuggerStepThrough()]
  [XmlType("txDocRslt", Namespace="http://ws.taxwareenterprise.com")]
  [DataContract(Name="txDocRslt", Namespace="http://ws.taxwareenterprise.com")]
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public class TaxDocumentResult  
  {
    /// <summary>
    /// Both result collections are created lazily, so a result missing jurSumRslts or lnRslts reads
    /// as empty lists.
    /// </summary>
    private List<JurisdictionSummaryResult> _jurSumRslts;
    private List<LineResult> _lnRslts;

    /// <summary>
    /// Collection of jurisdiction summary results associated with document tax calculation.
    /// </summary>
    [XmlArray("jurSumRslts")]
    [DataMember(Name="jurSumRslts")]
    public virtual List<JurisdictionSummaryResult> JurisdictionSummaryResults
    {
      get
      {
        if(_jurSumRslts == null)
        {
          _jurSumRslts = new List<JurisdictionSummaryResult>();
        }
        return _jurSumRslts;
      }
      set {_jurSumRslts = value;}
    }
    /// <summary>
    /// Total calculated tax amount for all ItmLines processed against the tw eDocument.
    /// </summary>
    [XmlElement("txAmt")]
    [DataMember(Name="txAmt")]
    public virtual Decimal TaxAmount {get; set;}
    /// <summary>
    /// Collection of individual ItmLines for the tw eDocument that gets processed.
    /// </summary>
    [XmlArray("lnRslts")]
    [DataMember(Name="lnRslts")]
    public virtual List<LineResult> LineResults
    {
      // Reading LineResults on a fresh result always yields an empty list, never null, so code
      // that counts lines sees zero.
      get
      {
        if(_lnRslts == null)
        {
          _lnRslts = new List<LineResult>();
        }
        return _lnRslts;
      }
      set {_lnRslts = value;}
    }
  }
}
