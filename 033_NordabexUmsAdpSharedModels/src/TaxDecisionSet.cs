using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class is a list of TxDecisions, with an additional, required element, title, for use as a single array node within a document.  
  /// </summary>
  [Serializable]
  [DebuggerStepThrough()]
  [XmlType("txDecisSet", Namespace="http://ws.taxwareenterprise.com")]
  [CollectionDataContract(Name="txDecisSet", Namespace="http://ws.taxwareenterprise.com", ItemName="txDecis")]
  [TypeConverterAttribute(typeof(CollectionConverter))]
  public class TaxDecisionSet : List<TaxDecision>
  {
    
  }
}
