/*
 * Raw P/Invoke declarations for the Windows credential dialogs and for freeing COM task memory,
 * called by the public wrapper in the Net.Security namespace. CredUIPromptForWindowsCredentials
 * hands back a system-allocated buffer that the caller unpacks with CredUnPackAuthenticationBuffer
 * and releases with CoTaskMemFree.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Nordabex.PInvoke.Native.Enumerations;

namespace Nordabex.PInvoke.Native.Security
{
    internal class ActiveDirectorySecurity
    {
        [DllImport("ole32.dll")]
        public static extern void CoTaskMemFree(IntPtr ptr);

        /// <summary>
        /// The ref size arguments carry each StringBuilder's capacity in and the written lengths
        /// out.
        /// </summary>
        [DllImport("credui.dll", CharSet = CharSet.Auto)]
        public static extern bool CredUnPackAuthenticationBuffer(int dwFlags,
            IntPtr pAuthBuffer,
            uint cbAuthBuffer,
            StringBuilder pszUserName, ref int pcchMaxUserName, StringBuilder pszDomainName, ref int pcchMaxDomainame,
            StringBuilder pszPassword, ref int pcchMaxPassword);

        [DllImport("credui.dll", CharSet = CharSet.Auto)]
        public static extern int CredUIPromptForWindowsCredentials(
            ref CREDUI_INFO notUsedHere,
            int authError,
            ref uint authPackage,
            IntPtr InAuthBuffer,
            uint InAuthBufferSize,
            out IntPtr refOutAuthBuffer,
            out uint refOutAuthBufferSize,
            ref bool fSave,
            CREDUIWIN_FLAGS flags);

        /// <summary>
        /// No CharSet is given, so the strings marshal as ANSI. The userName builder both prefills
        /// the dialog and receives the entered name.
        /// </summary>
        [DllImport("credui.dll")]
        public static extern CredUIReturnCodes CredUIPromptForCredentials(
            ref CREDUI_INFO creditUR,
            string targetName,
            IntPtr reserved1,
            int iError,
            StringBuilder userName,
            int maxUserName,
            StringBuilder password,
            int maxPassword,
            [MarshalAs(UnmanagedType.Bool)] ref bool pfSave,
            CREDUI_FLAGS flags);
    }
}
