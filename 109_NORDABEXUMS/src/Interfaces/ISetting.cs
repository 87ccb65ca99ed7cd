using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models.AMS;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// This service contract facilitates viewing and modification of settings that are
    /// entered into the system by the user
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("settings")]
    public interface ISetting
    {
        /// <summary>
        /// Fetches the system setting based on the parameter sent.
        /// </summary>
        /// <param name="oSettingName">Name/ID of the Setting.</param>
        /// <returns>Object of type Setting</returns>
        [OperationContract]
        SystemSetting FetchSetting(SystemSettingConstants oSettingName);

        /// <summary>
        /// Gets the value of the requested setting.
        /// </summary>
        /// <param name="oSettingName">The name of the setting.</param>
        /// <returns>The value of the setting as a string.</returns>
        [OperationContract]
        string FetchSystemSettingValue(SystemSettingConstants oSettingName);

        /// <summary>
        /// Fetches the system settings for the array of the settings passed
        /// </summary>
        /// <param name="SystemSettings">Array of setting Enums</param>
        /// <returns></returns>
        [OperationContract]
        Dictionary<SystemSettingConstants, SystemSetting> FetchSystemSettings(SystemSettingConstants[] SystemSettings);

        /// <summary>
        /// Updates a given setting
        /// </summary>
        /// <param name="oSetting"></param>
        [OperationContract]
        void EditSetting(SystemSetting oSetting);

        /// <summary>
        /// Updates the given settings
        /// </summary>
        /// <param name="Settings">Array of settings to be updated</param>
        [OperationContract]
        void EditSettings(SystemSetting[] Settings);

        /// <summary>
        /// Fetches the machine ID for the given machine name.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        int FetchMachineID(
            string srtMachineName);
        
        /// <summary>
       /// gets implementation mode for the UMS
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool GetIsImplementationMode();

        /// <summary>
        /// Gets the Data from System_Setting view for the selected system settings.
        /// </summary>
        /// <param name="systemSettings">System settings to retrieve.</param>
        /// <returns>ModelCollection of type SystemSettingDiskTemplateAvailability</returns>
        [OperationContract]
        ModelCollection<SystemSettingDiskTemplateAvailability> GetSystemSettingDiskTemplateAvailability(
            params SystemSettingConstants[] systemSettings);
        
    }
}
