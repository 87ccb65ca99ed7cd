using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    /// <summary>
    /// Zero means no file format is chosen; the other values select the layout used.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum ACHTypeType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        NACHA = 1,
        [EnumMember]
        NPS = 2,
        [EnumMember]
        FEP = 3,
        [EnumMember]
        CCD = 4,
        [EnumMember]
        CTX = 5,
        [EnumMember]
        PPD = 6,
        // The Format 29 layouts (zipped and plain text) that the auto-payment wizard saves to a file.
        [EnumMember]
        Format29_PKZIP = 7,
        [EnumMember]
        Format29_Text = 8,
        // CCD under the name the auto-payment wizard uses.
        ACH_CCD = CCD,
        // The scheduled ACH export's name for the standard ACH file (written to a file path; NPS writes to a folder).
        FileACH = NACHA,
        // The auto-payment draft page's names: ACH is the standard file; ACHX, the other type it
        // writes to the export path as given, has no number elsewhere.
        ACH = NACHA,
        [EnumMember]
        ACHX = 9
    }
}
