/*
 * Shows the Windows directory object picker as a WinForms CommonDialog and keeps the first object
 * chosen. RunDialog builds one scope from the location and object-type properties, copies it into
 * unmanaged memory, initializes the COM picker with it and shows the dialog. After OK,
 * ReadFirstSelection reads the selection list from the returned data object in the DS selection
 * list clipboard format. Reset sets the defaults (domain scope, users only, single select) and
 * runs from the constructor, so a new picker is usable without further setup. The unmanaged scope
 * memory, the COM object and the storage medium are released in finally blocks on every path,
 * including exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace NORDABEX.UMS.SDK.Common.ActiveDirectory
{
    /// <summary>
    /// Where the picker looks for directory objects (the object picker's scope types).
    /// </summary>
    [Flags]
    public enum ADLocations
    {
        /// <summary>
        /// The domain this computer is joined to, up-level and down-level.
        /// </summary>
        Domain = 0x2 | 0x4
    }

    /// <summary>
    /// Which kinds of directory object the picker offers.
    /// </summary>
    [Flags]
    public enum ADObjectTypes
    {
        /// <summary>
        /// Tested by mask in RunDialog: in AvailableObjects it turns on the user filters, and in
        /// DefaultObjects it makes users the filter the dialog opens on.
        /// </summary>
        Users = 0x1
    }

    /// <summary>
    /// The Windows "Select Users" dialog (the directory object picker); after OK, SelectedObject
    /// holds the first object chosen.
    /// </summary>
    public class DirectoryObjectPicker : CommonDialog
    {
        public ADLocations AvailableLocations { get; set; }
        public ADLocations DefaultLocations { get; set; }
        public ADObjectTypes AvailableObjects { get; set; }
        public ADObjectTypes DefaultObjects { get; set; }
        /// <summary>
        /// Lets the user pick several objects, but only the first one is kept in SelectedObject.
        /// </summary>
        public bool IsMultiSelect { get; set; }
        public bool ShowUpLevelAdvancedOnlyObjects { get; set; }

        /// <summary>
        /// Stays null unless the dialog ends with OK and at least one selected item; Reset and each
        /// RunDialog clear it first.
        /// </summary>
        public DirectoryObject SelectedObject { get; private set; }

        public DirectoryObjectPicker()
        {
            Reset();
        }

        public override void Reset()
        {
            AvailableLocations = ADLocations.Domain;
            DefaultLocations = ADLocations.Domain;
            AvailableObjects = ADObjectTypes.Users;
            DefaultObjects = ADObjectTypes.Users;
            IsMultiSelect = false;
            ShowUpLevelAdvancedOnlyObjects = false;
            SelectedObject = null;
        }

        protected override bool RunDialog(IntPtr hwndOwner)
        {
            // Cleared up front so that a cancelled or failed run never leaves the previous
            // selection in place.
            SelectedObject = null;
            IDsObjectPicker picker = (IDsObjectPicker)new DSObjectPicker();
            IntPtr scopesPtr = IntPtr.Zero;
            try
            {
                DSOP_SCOPE_INIT_INFO scope = new DSOP_SCOPE_INIT_INFO();
                scope.cbSize = (uint)Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO));
                // The location flags go straight into flType, so ADLocations values are the native
                // scope-type bits; Domain passes 0x2 | 0x4 = 6.
                scope.flType = (uint)AvailableLocations;
                // The default locations start the dialog; the default objects are the filter it opens on.
                scope.flScope = ((DefaultLocations & AvailableLocations) != 0 ? DSOP_SCOPE_FLAG_STARTING_SCOPE : 0)
                    | ((DefaultObjects & ADObjectTypes.Users) != 0 ? DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS : 0);
                // With no user type available the filter fields stay zero. Example: Users
                // available and ShowUpLevelAdvancedOnlyObjects true gives flBothModes = 0x2 | 0x1
                // = 0x3 and flDownlevel = 0x80000001.
                if ((AvailableObjects & ADObjectTypes.Users) != 0)
                {
                    scope.FilterFlags.Uplevel.flBothModes = DSOP_FILTER_USERS
                        | (ShowUpLevelAdvancedOnlyObjects ? DSOP_FILTER_INCLUDE_ADVANCED_VIEW : 0);
                    scope.FilterFlags.flDownlevel = DSOP_DOWNLEVEL_FILTER_USERS;
                }
                // DSOP_INIT_INFO holds a pointer to an array of scopes, so the single scope is
                // copied into a newly allocated block; nothing needs deleting there first, hence
                // false.
                scopesPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DSOP_SCOPE_INIT_INFO)));
                Marshal.StructureToPtr(scope, scopesPtr, false);

                DSOP_INIT_INFO init = new DSOP_INIT_INFO();
                init.cbSize = (uint)Marshal.SizeOf(typeof(DSOP_INIT_INFO));
                // The count must match the one scope struct written at scopesPtr.
                init.cDsScopeInfos = 1;
                init.aDsScopeInfos = scopesPtr;
                init.flOptions = IsMultiSelect ? DSOP_FLAG_MULTISELECT : 0;
                // ThrowExceptionForHR throws only for failure codes; success codes such as S_FALSE
                // pass through.
                Marshal.ThrowExceptionForHR(picker.Initialize(ref init));

                ComTypes.IDataObject data;
                int hr = picker.InvokeDialog(hwndOwner, out data);
                Marshal.ThrowExceptionForHR(hr);
                // S_FALSE (or no data) is the user cancelling.
                if (hr != 0 || data == null) { return false; }

                SelectedObject = ReadFirstSelection(data);
                // False when the data holds no items, so callers see the same result as a cancel.
                return SelectedObject != null;
            }
            finally
            {
                if (scopesPtr != IntPtr.Zero)
                {
                    // DestroyStructure frees any strings marshalled into the block before the
                    // block itself is freed.
                    Marshal.DestroyStructure(scopesPtr, typeof(DSOP_SCOPE_INIT_INFO));
                    Marshal.FreeHGlobal(scopesPtr);
                }
                // Released even when Initialize or InvokeDialog throws.
                Marshal.ReleaseComObject(picker);
            }
        }

        private static DirectoryObject ReadFirstSelection(ComTypes.IDataObject data)
        {
            // The format is registered by name through DataFormats; lindex -1 asks for the whole
            // data, and TYMED_HGLOBAL makes the medium a global memory handle.
            ComTypes.FORMATETC format = new ComTypes.FORMATETC
            {
                cfFormat = (short)DataFormats.GetFormat(CFSTR_DSOP_DS_SELECTION_LIST).Id,
                dwAspect = ComTypes.DVASPECT.DVASPECT_CONTENT,
                lindex = -1,
                tymed = ComTypes.TYMED.TYMED_HGLOBAL
            };
            ComTypes.STGMEDIUM medium;
            // GetData is not declared with PreserveSig, so a failure throws here before anything
            // is locked.
            data.GetData(ref format, out medium);
            // GlobalLock returns zero on failure, which the check inside the try turns into a null
            // result while still unlocking and releasing.
            IntPtr list = GlobalLock(medium.unionmember);
            try
            {
                if (list == IntPtr.Zero) { return null; }
                // DS_SELECTION_LIST: the item count, the fetched-attribute count, then the items.
                int count = Marshal.ReadInt32(list);
                if (count < 1) { return null; }
                // The offset of the first item comes from the declared layout instead of a
                // hard-coded number, so it follows the struct definition below.
                IntPtr first = list + (int)Marshal.OffsetOf(typeof(DS_SELECTION_LIST), "aDsSelection");
                DS_SELECTION selection = (DS_SELECTION)Marshal.PtrToStructure(first, typeof(DS_SELECTION));
                return new DirectoryObject
                {
                    Name = selection.pwzName,
                    Path = selection.pwzADsPath,
                    Class = selection.pwzClass,
                    UserPrincipalName = selection.pwzUPN
                };
            }
            finally
            {
                // Runs on every return, including the null results, so the medium is always
                // unlocked and released.
                GlobalUnlock(medium.unionmember);
                ReleaseStgMedium(ref medium);
            }
        }

        /// <summary>
        /// Native flag values that RunDialog combines into the scope and init structures.
        /// </summary>
        private const string CFSTR_DSOP_DS_SELECTION_LIST = "CFSTR_DSOP_DS_SELECTION_LIST";
        private const uint DSOP_SCOPE_FLAG_STARTING_SCOPE = 0x1;
        private const uint DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS = 0x40;
        private const uint DSOP_FILTER_INCLUDE_ADVANCED_VIEW = 0x1;
        private const uint DSOP_FILTER_USERS = 0x2;
        private const uint DSOP_DOWNLEVEL_FILTER_USERS = 0x80000001;
        private const uint DSOP_FLAG_MULTISELECT = 0x1;

        /// <summary>
        /// Creating this class creates the COM object; the cast in RunDialog queries it for
        /// IDsObjectPicker.
        /// </summary>
        [ComImport, Guid("17D6CCD8-3B7B-11D2-B9E0-00C04FD8DBF7")]
        private class DSObjectPicker
        {
        }

        [ComImport, Guid("0C87E64E-3B7A-11D2-B9E0-00C04FD8DBF7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IDsObjectPicker
        {
            /// <summary>
            /// PreserveSig keeps the raw HRESULT as the return value, so RunDialog can tell S_FALSE
            /// (cancel) from S_OK.
            /// </summary>
            [PreserveSig]
            int Initialize(ref DSOP_INIT_INFO pInitInfo);

            [PreserveSig]
            int InvokeDialog(IntPtr hwndParent, out ComTypes.IDataObject lpDataObject);
        }

        /// <summary>
        /// Sequential layout means field order must match the native structure exactly; unset
        /// string fields marshal as null pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DSOP_INIT_INFO
        {
            public uint cbSize;
            [MarshalAs(UnmanagedType.LPWStr)] public string pwzTargetComputer;
            public uint cDsScopeInfos;
            public IntPtr aDsScopeInfos;
            public uint flOptions;
            public uint cAttributesToFetch;
            public IntPtr apwzAttributeNames;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DSOP_SCOPE_INIT_INFO
        {
            public uint cbSize;
            public uint flType;
            public uint flScope;
            public DSOP_FILTER_FLAGS FilterFlags;
            [MarshalAs(UnmanagedType.LPWStr)] public string pwzDcName;
            [MarshalAs(UnmanagedType.LPWStr)] public string pwzADsPath;
            public int hr;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DSOP_FILTER_FLAGS
        {
            public DSOP_UPLEVEL_FILTER_FLAGS Uplevel;
            public uint flDownlevel;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DSOP_UPLEVEL_FILTER_FLAGS
        {
            public uint flBothModes;
            public uint flMixedModeOnly;
            public uint flNativeModeOnly;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct DS_SELECTION_LIST
        {
            public uint cItems;
            public uint cFetchedAttributes;
            /// <summary>
            /// Only the first item is declared inline; further items follow it in memory and are
            /// never read.
            /// </summary>
            public DS_SELECTION aDsSelection;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DS_SELECTION
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pwzName;
            [MarshalAs(UnmanagedType.LPWStr)] public string pwzADsPath;
            [MarshalAs(UnmanagedType.LPWStr)] public string pwzClass;
            [MarshalAs(UnmanagedType.LPWStr)] public string pwzUPN;
            public IntPtr pvarFetchedAttributes;
            public uint flScopeType;
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref ComTypes.STGMEDIUM pmedium);
    }
}
