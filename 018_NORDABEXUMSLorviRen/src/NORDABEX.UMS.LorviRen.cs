/*
 * Declares an assembly-level attribute that holds a build date string, a serializable WCF data
 * contract `Result` whose properties make up one returned row, and the `IDrabeRio` service
 * contract. Its single operation, `GetData`, takes an XML options string and two dates and returns
 * a `ModelCollection` of `Result` rows.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using NORDABEX.Shared.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;

#region AuthoPatch Attributes

/// <summary>
/// Used to store the date on which the build was created
/// </summary>
[AttributeUsage( validOn: AttributeTargets.Assembly )]
sealed class AssemblyBuildDateAttribute : Attribute
{
  /// <summary>
  /// The private setter means the value can only be set through the constructor.
  /// </summary>
  public string BuildDate { get; private set; }

  /// <summary>
  /// The date is stored exactly as passed, with no parsing or validation.
  /// </summary>
  public AssemblyBuildDateAttribute( string date ) { BuildDate = date; }
}

#endregion

namespace NORDABEX.UMS.LorviRen
{
  #region WCF Data Contracts

  /// <summary>
  /// Under `DataContract`, only members marked `DataMember` are serialized by WCF.
  /// </summary>
  [Serializable]
  [DataContract]
  public class Result
  {
    [DataMember]
    public Int64 DelqMasterID { get; set; }
    [DataMember]
    public Int32 CompanyID { get; set; }
    [DataMember]
    public Int32 CustomerID { get; set; }
    [DataMember]
    public Int32 LocationID { get; set; }
    [DataMember]
    public string AccountNo { get; set; }
    [DataMember]
    public string LocationNo { get; set; }
    [DataMember]
    public Int32 ServiceLocationID { get; set; }
    [DataMember]
    public Int32 ServiceID { get; set; }
    [DataMember]
    public Int32 UtilityID { get; set; }
    [DataMember]
    public decimal DelqBalance { get; set; }
    [DataMember]
    public string SlipCode { get; set; }
    [DataMember]
    public string MiscCode { get; set; }
    [DataMember]
    public Int32 MiscCodeID { get; set; }
    [DataMember]
    public decimal FeeAmount { get; set; }
    [DataMember]
    public Int32 ReturnCode { get; set; }
    [DataMember]
    public string ErrorMsg { get; set; }
    [DataMember]
    public Int64 TranMasterID { get; set; }

  }

  #endregion

  #region WCF Service Contracts

  /// <summary>
  /// `ServiceKnownType` registers the generic collection type so the data contract serializer can
  /// handle the return value.
  /// </summary>
  [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
  [WcfServicePath("DrabeRio")]
  [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
  [ServiceKnownType(typeof(ModelCollection<Result>))]
  public interface IDrabeRio
  {
    /// <summary>
    /// The bounds and the XML string are passed through as given; the contract applies no checks to
    /// them.
    /// </summary>
    [OperationContract]
    ModelCollection<Result> GetData(string limitOptionsXml, DateTime fromDate, DateTime toDate);
  }

  #endregion

}
