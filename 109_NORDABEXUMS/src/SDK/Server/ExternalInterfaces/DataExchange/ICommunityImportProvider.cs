/*
 * Declares a community importer driven by XML connection details and exposing a process
 * controller.
 */
using System.Xml;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.DataExchange
{
  public interface ICommunityImportProvider
  {
    Interfaces.IProcessController Processor { get; }
    void ImportCommunity(XmlElement connectionDetails);
  }
}
