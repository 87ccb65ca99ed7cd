/*
 * Extension helpers that convert between account names, SIDs, DACLs and SDDL strings for URL ACLs,
 * plus int/uint conversions used to compare native status codes. NetHttpApi uses
 * ToSecurityDescriptorString and ToSidList as the two directions. SIDs become an allow-only DACL
 * rendered as SDDL, and an SDDL string is parsed back into the SIDs of its entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using Nordabex.PInvoke.Native.Http;

namespace Nordabex.PInvoke.Net
{
    public static class Utils
    {
        public static SecurityIdentifier ToSid(this string user)
        {
            return ToSid(new NTAccount(user));
        }

        public static SecurityIdentifier ToSid(this NTAccount user)
        {
            return (SecurityIdentifier)user.Translate(typeof(SecurityIdentifier));
        }

        public static IList<SecurityIdentifier> ToSidList(this HTTP_SERVICE_CONFIG_URLACL_PARAM value)
        {
            var sd = new CommonSecurityDescriptor(false, false, value.pStringSecurityDescriptor);
            // Each ACE is cast to CommonAce and contributes its SID, in ACL order.
            return sd.DiscretionaryAcl.Cast<CommonAce>().Select(a => a.SecurityIdentifier).ToList();
        }

        public static string ToSecurityDescriptorString(this IList<SecurityIdentifier> value)
        {
            return value.ToDacl().ToCommonSecurityDescriptor().GetSddlForm(AccessControlSections.Access);
        }

        public static DiscretionaryAcl ToDacl(this IList<SecurityIdentifier> value)
        {
            // Builds a non-container ACL that is not for directory objects, with an initial
            // capacity of 16 entries.
            var dacl = new DiscretionaryAcl(false, false, 16);
            foreach (var id in value)
                dacl.AddAccess(AccessControlType.Allow, id, 0x10000000, InheritanceFlags.None, PropagationFlags.None);

            return dacl;
        }

        public static CommonSecurityDescriptor ToCommonSecurityDescriptor(this DiscretionaryAcl dacl)
        {
            // Owner and group are null and flagged as defaulted. Only the DACL section is later
            // rendered to SDDL.
            return new CommonSecurityDescriptor(false, false,
                ControlFlags.OwnerDefaulted | ControlFlags.GroupDefaulted | ControlFlags.DiscretionaryAclPresent, null, null,
                null, dacl);
        }

        /// <summary>
        /// Convert.ToUInt32 throws OverflowException for a negative value such as -1 rather than
        /// wrapping it.
        /// </summary>
        public static uint ToUInt32(this int value)
        {
            return Convert.ToUInt32(value);
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for values above int.MaxValue, such as
        /// 0x80000000.
        /// </summary>
        public static int ToInt32(this uint value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Compares a native status with the expected success code. Any other value, for example
        /// 122, becomes a Win32Exception carrying that code, whose message is the system text for
        /// it.
        /// </summary>
        public static void ThrowWin32ExceptionOnError(this uint value, int noError)
        {
            if (value != noError)
                throw new System.ComponentModel.Win32Exception(value.ToInt32());
        }
    }
}
