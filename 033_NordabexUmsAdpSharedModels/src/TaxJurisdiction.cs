/*
 * Describes one tax jurisdiction as plain properties that both serializers map to short element
 * names under txJurUID. Apart from the optional numeric ID, every value is a string.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// This class defines tax jurisdiction information associated with a particular tax calculation.  
  /// </summary>  
  [Serializable]
  [DebuggerStepThrough()]
  [XmlType("txJurUID", Namespace="http://ws.taxwareenterprise.com")]
  [DataContract(Name="txJurUID", Namespace="http://ws.taxwareenterprise.com")]
  [TypeConverterAttribute(typeof(ExpandableObjectConverter))]
  public class TaxJurisdiction  
  {
    [XmlElement("cityCntyDist")]
    [DataMember(Name="cityCntyDist")]
    public virtual String CityCountyDistrict {get; set;}
    [XmlElement("cntry")]
    [DataMember(Name="cntry")]
    public virtual String Country {get; set;}
    [XmlElement("cntryISO")]
    [DataMember(Name="cntryISO")]
    public virtual String CountryIsoCode {get; set;}
    /// <summary>
    /// This is a string rather than an enum, so any value the service sends passes through as-is.
    /// </summary>
    [XmlElement("jurTp")]
    [DataMember(Name="jurTp")]
    public virtual String JurisdictionType {get; set;}
    [XmlElement("statePrv")]
    [DataMember(Name="statePrv")]
    public virtual String StateOrProvince {get; set;}
    [XmlElement("statePrvISO")]
    [DataMember(Name="statePrvISO")]
    public virtual String StateOrProvinceIsoCode {get; set;}
    
    /// <summary>
    /// Nullable and not required, so it may be missing; with IsNullable=true the XmlSerializer
    /// writes xsi:nil for a null value rather than leaving the element out.
    /// </summary>
    [XmlElement("txwTJId",IsNullable=true)]
    [DataMember(Name="txwTJId", IsRequired=false)]
    public virtual Int64? TaxwareTaxJurisdictionID {get; set;}
  }
}
