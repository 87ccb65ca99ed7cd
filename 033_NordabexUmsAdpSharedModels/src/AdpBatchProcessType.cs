using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Nordabex.Ums.Adp.Shared.Models
{
  /// <summary>
  /// Defines the types of processes that can be run
  /// </summary>
  [Serializable]
  [DataContract]
  public enum AdpBatchProcessType : int
  {
    /// <summary>
    /// Geocode addresses only
    /// </summary>
    [Description("Determine geo codes.")]
    [EnumMember]
    GeoCodeAddresses=1,
    /// <summary>
    /// Calculate taxes without posting taxes
    /// </summary>
    [Description("Calculate taxes on charges.")]
    [EnumMember]
    CalculateTaxes=2,

    /// <summary>
    /// Calculate taxes with posting taxes
    /// </summary>
    [Description("Post taxes on charges to audit file.")]
    [EnumMember]
    PostTaxes=3,
    
    /// <summary>
    /// Calculate taxes on adjustment transactions without posting taxes
    /// </summary>
    [Description("Calculate taxes on adjustments.")]
    [EnumMember]
    CalculateAdjustedTaxes=4,

    /// <summary>
    /// Calculate taxes on adjustment transactions with posting taxes
    /// </summary>
    [Description("Post taxes on adjustments to audit file.")]
    [EnumMember]
    PostAdjustedTaxes=5
  }
}
