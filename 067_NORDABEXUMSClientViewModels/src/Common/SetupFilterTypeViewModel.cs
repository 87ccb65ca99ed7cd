using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Can be used where it is necessary to work with setup filter types that are not present in the <see cref="SetupFilterType"/> enumeration.
    /// By populating the setup filter types from the <see cref="ISetupFilter"/> object, the source of all the librarys setup filters can be controlled
    /// outside of the DLL for reusability purposes.
    /// </summary>
    [Serializable]
    public class SetupFilterTypeViewModel : NORDABEXConstantEntryViewModel
    {
        public SetupFilterTypeViewModel(NORDABEXConstantEntry Entry) : base(Entry) {}

        public int SetupFilterTypeID
        {
            // CONST_VAL is parsed on each read. A null value gives 0, and text that is not an
            // integer throws a FormatException.
            get { return Convert.ToInt32(CONST_VAL); }
        }

        public SetupFilterType SetupFilterType
        {
            // IDs with no matching enumeration member are left to ToEnum to handle.
            get { return SetupFilterTypeID.ToEnum<SetupFilterType>(); }
        }
    }
}
