using System.Data;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// Act as a interface for external Interface config 
    /// needed to be concrete for each modules
    /// </summary>
    public interface IExternalInterfaceConfig
    {
        /// <summary>
        /// Get xml required for assingued application type in view
        /// </summary>
        DataTable GetXmlData(string strApplicationType, string strType);

        /// <summary>
        /// Update xml for this application type, data came from view
        /// </summary>
        bool SetXmlData(DataTable dtGridDetails, string strApplicationType, string strType);

        /// <summary>
        /// Get application types for the given type
        /// </summary>
        DataTable GetApplicationName(string strType);
    }
}
