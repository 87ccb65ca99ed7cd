/*
 * Declares a community exporter driven by XML connection details, plus a retry that also takes the
 * failed transactions as XML and returns a bool.
 */
using System.Xml;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DataExchange
{
  public interface ICommunityExportProvider
  {
    Interfaces.IProcessController Processor { get; }
    void ExportCommunity(XmlElement connectionDetails);
    bool RetryExportCommunity(XmlElement connectionDetails, XmlElement failedTransactions);
  }
}
