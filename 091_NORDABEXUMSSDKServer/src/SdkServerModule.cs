using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using NORDABEX.UMS.FCL.DAL;
using NORDABEX.UMS.FCL.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.SDK.Server
{
    public static class SdkServerModule
    {
        /// <summary>
        /// Returns null when no configuration row matches the interface type and application name;
        /// only the first row is used if several match.
        /// </summary>
        public static ExternalInterface GetExternalInterfaceConfiguration(this InterfaceType type, string applicationName)
        {
            Func<IDataRecord, IDictionary<string, int>, ExternalInterface> fn = (r, o) =>
            new ExternalInterface()
            {
                ExternalInterfaceID = r.GetInt32(o[ColumnMapping.ExternalInterfaceID]),
                Description = r.GetString(o[ColumnMapping.Description]),
                ApplicationName = r.GetString(o[ColumnMapping.ApplicationName]),
                InterfaceType = (InterfaceType)Enum.Parse(typeof(InterfaceType), r.GetInt32(o[ColumnMapping.InterfaceTypeID]).ToString()),
                ConfigFilePath = r.GetString(o[ColumnMapping.ConfigFilePath]),
                RoutineName = r.GetString(o[ColumnMapping.RoutineName]),
                IsActive = r.GetBoolean(o[ColumnMapping.IsActive])
            };

            var parameters = DataStoreHelper.CreateParameters();
            DataStoreHelper.AddInParameter(parameters, InputParameter.InterfaceTypeID, (int)type);
            DataStoreHelper.AddInParameter(parameters, InputParameter.ApplicationName, applicationName);

            // FirstOrDefault makes a missing configuration come back as null instead of throwing.
            return DataStoreHelper.ExecuteReader(fn, StoredProcedure.ExternalInterfaceConfigurationRd, parameters).FirstOrDefault();
        }
        
        /// <summary>
        /// Fetches the system setting with the specified enumeration name.
        /// </summary>
        /// <param name="eSettingName">The enumeration name of the system setting to fetch.</param>
        /// <returns>The system setting with the specified enumeration name.</returns>
        public static SystemSetting FetchSystemSetting(this SystemSettingConstants eSettingName)
        { return FetchSystemSetting((int)eSettingName); }

        /// <summary>
        /// Fetches the system setting with the specified identifier.
        /// </summary>
        /// <param name="systemSettingId">The identifier of the system setting to fetch.</param>
        /// <returns>The system setting with the specified identifier.</returns>
        /// <remarks>For certain system settings, you may prefer to use the overload that takes a <see cref="SystemSettingConstants" /> value instead.</remarks>
        public static SystemSetting FetchSystemSetting(int systemSettingId)
        {
            // The returned setting carries the requested id rather than one read from the row, so
            // the caller's id is trusted as the key.
            Func<IDataRecord, IDictionary<string, int>, SystemSetting> fn = (r, o) =>
                {
                    var setting = new SystemSetting
                    {
                        SystemSettingID = systemSettingId,
                        SettingName = r.GetString(o["SettingName"]),
                        SettingValue = r.GetString(o["SettingValue"]),
                        UserAltered = new User { UserIDNo = r.GetInt32OrDefault(o["UserAltered"]) }
                    };
                    ((ModelBase)setting).RowVersion = r.GetBinary(o["Version_No"]);
                    return setting;
                };

            var parameter = DataStoreHelper.CreateParameter(InputParameter.SystemSettingID, systemSettingId);
            // Returns null when no setting exists for the id.
            return DataStoreHelper.ExecuteReader(fn, StoredProcedure.SystemSettingRd, parameter).FirstOrDefault();
        }
    }
}
