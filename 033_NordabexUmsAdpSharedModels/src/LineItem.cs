using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class defines an individual item within a tw eDocument.  
  /// </summary>  
  [Serializable]
  [DebuggerStepThrough()]
  [XmlType("lnItm", Namespace="http://ws.taxwareenterprise.com")]
  [DataContract(Name="lnItm", Namespace="http://ws.taxwareenterprise.com")] 
  public class LineItem
  {
    /// <summary>
    /// The collection and location fields below are created on first get, so reading a property
    /// never returns null. Assigning null resets it, and the next read makes a new empty object.
    /// </summary>
    private List<Discount> _discounts;
    private GoodOrService _goodSrv;
    private CustomerOrVendor _custrVend;
    private GeographicLocation _lOA;
    private GeographicLocation _lOR;
    private GeographicLocation _lSP;
    private GeographicLocation _lU;
    private CustomerOrVendor _org;
    private GeographicLocation _shipFrom;
    private GeographicLocation _shipTo;
    private List<CustomAttribute> _custAttrbs;

    /// <summary>
    /// Amount that customer was charged for delivery.
    /// </summary>
    [XmlElement("dlvrAmt", IsNullable = true)]
    [DataMember(Name="dlvrAmt", IsRequired = false)]
    public virtual Decimal? DeliveryAmount { get; set; }
    /// <summary>
    /// Colleciton of discounts accociated with the line item
    /// </summary>
    [XmlArray("discnts", IsNullable = true)]
    [DataMember(Name="discnts", IsRequired = false)]
    public virtual List<Discount> Discounts
    {
      // Reading this getter from serializer or caller code attaches an empty list, so the discnts
      // array is emitted as empty rather than omitted.
      get
      {
        if(_discounts == null)
        {
          _discounts = new List<Discount>();
        }
        return _discounts;
      }
      set {_discounts = value;}
    }

    /// <summary>
    /// Details about good or service, for example, HS code.
    /// </summary>
    [XmlElement("goodSrv", IsNullable = true)]
    [DataMember(Name="goodSrv", IsRequired = false)]
    public virtual GoodOrService GoodSrv
    {
      // Even a read-only access creates an empty GoodOrService, so the goodSrv element is always
      // serialized once any code has touched it.
      get
      {
        if(_goodSrv == null)
        {
          _goodSrv = new GoodOrService();
        }
        return _goodSrv;
      }
      
      set {_goodSrv = value;}
    }

    /// <summary>
    /// Metered consumption of a utility commodity.
    /// </summary>
    [XmlElement("grossAmt", IsNullable = false)]
    [DataMember(Name="grossAmt", IsRequired = true)]
    public virtual Decimal GrossAmount {get; set;}
    /// <summary>
    /// A unique ID identifying a ItmLine for EXT.
    /// </summary>
    [XmlElement("lnItmId", IsNullable = false)]
    [DataMember(Name="lnItmId", IsRequired = true)]
    public virtual String LineItemID {get; set;}
    /// <summary>
    /// A number identifying a ItmLine within a tw eDocument.
    /// </summary>
    [XmlElement("lnItmNm", IsNullable = false)]
    [DataMember(Name="lnItmNm", IsRequired = true)]
    public virtual String LineItemNumber {get; set;}
    /// <summary>
    /// Numeric amount used with the unit of measurement in performing tax calculation.
    /// </summary>
    [XmlElement("qnty", IsNullable = false)]
    [DataMember(Name="qnty", IsRequired = true)]
    public virtual Int32 Quantity {get; set;}
    /// <summary>
    /// Indicates the standardized unit of measure code for the quantity.
    /// </summary>
    [XmlElement("qntyUMCd", IsNullable = true)]
    [DataMember(Name="qntyUMCd", IsRequired = false)]
    public virtual String UnitOfMeasure {get; set;}
    /// <summary>
    /// Indicates whether the line is a sale or purchase with postive amount and whether the line is a sale return or purchase return with negative amount. Currently not supported and will be assumed Sale 
    /// </summary>
    [XmlElement("trnTp", IsNullable = false)]
    [DataMember(Name="trnTp", IsRequired = true)]
    public virtual Int32 TransactionType {get; set;}
    /// <summary>
    /// Posting Date for Accounting
    /// </summary>
    [XmlElement("accntDt", IsNullable = false)]
    [DataMember(Name="accntDt", IsRequired = true)]
    public virtual DateTime AccountingDate {get; set;}
    /// <summary>
    /// Information on customer or vendor.
    /// </summary>
    [XmlElement("custrVend", IsNullable = true)]
    [DataMember(Name="custrVend", IsRequired = false)]
    public virtual CustomerOrVendor CustomerVendor
    {
      // Lazy creation means CustomerVendor is never null when read. An untouched line still sends
      // an empty custrVend element, despite IsRequired = false.
      get
      {
        if(_custrVend == null)
        {
          _custrVend = new CustomerOrVendor();
        }
        return _custrVend;
      }
      set {_custrVend = value;}
    }
    /// <summary>
    /// Delivery Terms.  0 for normal,2 for Dropshipped,10 for Special order, 11 for Labor Only, 12 for Installed
    /// </summary>
    [XmlElement("dropShipInd", IsNullable = false)]
    [DataMember(Name="dropShipInd", IsRequired = true)]
    public virtual Int32 DropShipped {get; set;}
    /// <summary>
    /// Geographic information on the locatio of acceptance.
    /// </summary>
    [XmlElement("lOA", IsNullable = false)]
    [DataMember(Name="lOA", IsRequired = true)]
    public virtual GeographicLocation LocationOfAcceptance
    {
      // The lOA, lOR, lSP, shipFrom and shipTo elements are marked required and not nullable. The
      // lazy getters keep them from being null, but an empty GeographicLocation still passes
      // through unfilled.
      get
      {
        if(_lOA == null)
        {
          _lOA = new GeographicLocation();
        }
        return _lOA;
      }
      set {_lOA = value;}
    }
    /// <summary>
    /// Geographic information on the locatio of origin.
    /// </summary>
    [XmlElement("lOR", IsNullable = false)]
    [DataMember(Name="lOR", IsRequired = true)]
    public virtual GeographicLocation LocationOfOrigin
    {
      get
      {
        if(_lOR == null)
        {
          _lOR = new GeographicLocation();
        }
        return _lOR;
      }
      set {_lOR = value;}
    }
    /// <summary>
    /// Geographic information on the location of service.
    /// </summary>
    [XmlElement("lSP", IsNullable = false)]
    [DataMember(Name="lSP", IsRequired = true)]
    public virtual GeographicLocation LocationOfService
    {
      get
      {
        if(_lSP == null)
        {
          _lSP = new GeographicLocation();
        }
        return _lSP;
      
      }
      set {_lSP = value;}
    }
    /// <summary>
    /// Geographic information on the location of use, technically an address where product is primarily used.
    /// </summary>
    [XmlElement("lU", IsNullable = true)]
    [DataMember(Name="lU", IsRequired = false)]
    public virtual GeographicLocation LocationOfUse
    {
      // Unlike the other locations, lU is nullable and optional. Because of the lazy getter it
      // still serializes as an empty element rather than xsi:nil.
      get
      {
        if(_lU == null)
        {
          _lU = new GeographicLocation();
        }
        return _lU;
      }
      
      set {_lU = value;}
    }
    
    /// <summary>
    /// Date services were completed.
    /// </summary>
    [XmlElement("servPerfDt", IsNullable = true)]
    [DataMember(Name="servPerfDt", IsRequired = false)]
    public virtual DateTime? ServiceDate {get; set;}
    /// <summary>
    /// Information about the individual or company that is associated with this transaction and/or line.
    /// </summary>
    [XmlElement("org", IsNullable = false)]
    [DataMember(Name="org", IsRequired = true)]
    public virtual CustomerOrVendor Organization
    {
      // The org element is marked required. This getter supplies an empty CustomerOrVendor when
      // none was set, so any missing organization data surfaces only on the service side.
      get
      {
        if(_org == null)
        {
          _org = new CustomerOrVendor();
        }
        return _org;
      }
      set {_org = value;}
    }
    /// <summary>
    /// Geographic information on the ship from location.
    /// </summary>
    [XmlElement("shipFrom", IsNullable = false)]
    [DataMember(Name="shipFrom", IsRequired = true)]
    public virtual GeographicLocation ShipFrom
    {
      get
      {
        if(_shipFrom == null)
        {
          _shipFrom = new GeographicLocation();
        }
        return _shipFrom;
      }
      
      set {_shipFrom = value;}
    }
    /// <summary>
    /// Geographic information on the ship to location.
    /// </summary>
    [XmlElement("shipTo", IsNullable = false)]
    [DataMember(Name="shipTo", IsRequired = true)]
    public virtual GeographicLocation ShipTo
    {
      get
      {
        if(_shipTo == null)
        {
          _shipTo = new GeographicLocation();
        }
        return _shipTo;
      }
      set {_shipTo = value;}
    }

    /// <summary>
    /// A entity use code originating from client based on system configuration, customer, ship to address, or sale line.  This can be used to associate a particular type of exemption with the transaction or line.  What is available by default is typically set in a cache.
    /// </summary>
    [XmlElement("myEntUseCd", IsNullable = true)]
    [DataMember(Name="myEntUseCd", IsRequired = false)]
    public virtual String EntityOrReasonCode {get; set;}

    /// <summary>
    /// Collection of user defined attributes that can be provided to AutoTax for additional process control.
    /// </summary>
    [XmlArray("custAttrbs", IsNullable = true)]
    [DataMember(Name="custAttrbs", IsRequired = false)]
    public virtual List<CustomAttribute> CustomAttributes
    {
      // Callers may add to CustomAttributes directly without a null check, because the getter
      // always returns a live list.
      get
      {
        if(_custAttrbs == null)
        {
          _custAttrbs = new List<CustomAttribute>();
        }
        return _custAttrbs;
      }
      set {_custAttrbs = value;}
    }

    #region extended properties
    /// <summary>
    /// ID of the line in the database
    /// </summary>
    [XmlIgnore]
    [IgnoreDataMember]
    public long TranID { get; set; }
    #endregion
  }
}
