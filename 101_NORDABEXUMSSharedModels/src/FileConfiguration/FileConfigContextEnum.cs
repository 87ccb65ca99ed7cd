using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    /// <summary>
    /// The number is stored with each file configuration, so new contexts must take new numbers.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum FileConfigContextEnum
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        AmrExport = 1,

        [EnumMember]
        AmrImport = 2,

        [EnumMember]
        AmrImportProcessorB = 3,

        [EnumMember]
        FailedCustomerExport = 4,

        [EnumMember]
        SystemEventExport = 5,

        // The same contexts under the names the AMR converters and the file-configuration screens
        // use; serialized as the names above.
        Export = AmrExport,
        FlexExport = AmrExport,
        Unit = AmrImport,
        FlexIntake = AmrImport,
        Import = AmrImportProcessorB,
        ClientImport = AmrImportProcessorB,
        AMR_TYPE_EXPORT_CONFIG = AmrExport,
        AMR_TYPE_IMPORT_CONFIG = AmrImport,
        SYSTEM_EVENT_EXPORT_CONFIG = SystemEventExport
    }
}
