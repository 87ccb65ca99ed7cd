using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class serves as the base class for the results of a transaction and individual ItmLines.  This class holds the TxDecisions to inform the ERP Client about the results of the calculation.  
  /// </summary>  
  [Serializable]
  [DebuggerStepThrough()]
  [DataContract(Namespace="http://ws.taxwareenterprise.com")]
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public abstract class ResultBase 
  {
    /// <summary>
    /// Shared by document-level and line-level results. Decision sets are positional, so index 0
    /// holds the decisions for the first line. Reordering the lines breaks that pairing.
    /// </summary>
    private List<TaxDecisionSet> _txDecisSets;

    /// <summary>
    /// The collection of collections of TxDecisions, with each inner collection referring to a specific ItmLine.  The first index refers to the first ItmLine with the TxDecision elements specific to said ItmLine for the indices.  
    /// </summary>
    [XmlArray("txDecisSets")]
    [DataMember(Name="txDecisSets")] 
    [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
    public virtual List<TaxDecisionSet> TransactionDecisionSets
    {
      // Never returns null. An absent txDecisSets element reads as zero sets, not as a missing
      // value.
      get
      {
        if(_txDecisSets == null)
        {
          _txDecisSets = new List<TaxDecisionSet>();
        }
        return _txDecisSets;
      }
      set {_txDecisSets = value;}
    }
  }
}
