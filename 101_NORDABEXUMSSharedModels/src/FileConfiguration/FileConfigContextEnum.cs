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

        // The same contexts under the names the AMR converters use; serialized as the names above.
        Export = AmrExport,
        FlexExport = AmrExport,
        Unit = AmrImport,
        FlexIntake = AmrImport,
        Import = AmrImportProcessorB,
        ClientImport = AmrImportProcessorB
    }
}
