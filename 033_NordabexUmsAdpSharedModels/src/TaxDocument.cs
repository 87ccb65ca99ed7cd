using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class describes a document to be sent and calculated by AutoTax.  The class holds a list of LineItem objects, as well as information specific to the document itself.
  /// </summary>  
  [Serializable]
  [DebuggerStepThrough()]
  [XmlType("doc", Namespace="http://ws.taxwareenterprise.com")]
  [DataContract(Name="doc", Namespace="http://ws.taxwareenterprise.com")]
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public class TaxDocument
  {
    /// <summary>
    /// LineItems is required and not nullable, and the lazy getter keeps it from being null. A
    /// document with no lines still serializes with an empty lnItms element.
    /// </summary>
    private List<LineItem> _items;

    /// <summary>
    /// Indicator for the ERP client to provide the currency unit of the transaction.  
    /// </summary>
    [XmlElement("currn", IsNullable = false)]
    [DataMember(Name="currn", IsRequired = true)]
    public virtual String Currency {get; set;}
    /// <summary>
    /// Date used for determining tax rates.For invoicing, this can be invoice date. For billing, this may be the last day of billing period.Required to be populated, so always defaulting to today.
    /// </summary>
    [XmlElement("docDt", IsNullable = false)]
    [DataMember(Name="docDt", IsRequired = true)]
    public virtual DateTime DocumentDate {get; set;}
    /// <summary>
    /// Indicates whether unit price amounts are for a piece-based calculation or a line amount calculation.
    /// </summary>
    [XmlElement("txCalcTp", IsNullable = false)]
    [DataMember(Name="txCalcTp", IsRequired = true)]
    public virtual Int32 TaxCalculationType {get; set;}
    /// <summary>
    /// Number given to a transaction from invoicing systems. Usually this is a consecutive number, but can also be an number database identifier. The number or ID is helpful when working with transactions later. 
    /// </summary>
    [XmlElement("trnDocNm", IsNullable = false)]
    [DataMember(Name="trnDocNm", IsRequired = true)]
    public virtual String DocumentNumber {get; set;}
    /// <summary>
    /// A collection of individual item lines to be calculated.
    /// </summary>
    [XmlArray("lnItms", IsNullable = false)]
    [DataMember(Name="lnItms", IsRequired = true)]
    public virtual List<LineItem> LineItems
    {
      // Callers add lines straight to this list. Setting null discards the current lines, and the
      // next read starts a new empty list.
      get
      {
        if(_items == null)
        {
          _items = new List<LineItem>();
        }
        return _items;
      }

      // Assigning a list keeps that same instance, so later changes made by the caller to it
      // appear in the document.
      set {_items = value;}
    }

    /// <summary>
    /// Primary key for the transaction master table.
    /// </summary>
    [XmlIgnore]
    [IgnoreDataMember]
    public virtual long TranMasterID {get; set;}
    #region AutoTax 2012 R1 Properties
    /// <summary>
    /// Account number associated with a document
    /// </summary>
    [XmlIgnore]
    [IgnoreDataMember]
    public virtual String AccountNo {get; set;}
    /// <summary>
    /// Location number associated with a document
    /// </summary>
    [XmlIgnore]
    [IgnoreDataMember]
    public virtual String LocationNo {get; set;}
    #endregion
  }
}
