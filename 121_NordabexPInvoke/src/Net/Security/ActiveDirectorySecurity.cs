/*
 * Wraps the Windows credential dialogs in two static methods that return a user name and password
 * as strings. PromptForPassword shows the older dialog with fixed 100-character buffers and a
 * prefilled user name. GetCredentialsVistaAndUp shows the newer dialog, then unpacks the returned
 * authentication buffer into user, domain and password strings and frees it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using Nordabex.PInvoke.Native.Enumerations;
using Nordabex.PInvoke.Native.Security;

namespace Nordabex.PInvoke.Net.Security
{
    public class ActiveDirectorySecurity
    {
        /// <summary>
        /// Returns true only when the dialog reports NO_ERROR. The out values are set from the
        /// buffers in every case, so they are meaningful only when it returns true.
        /// </summary>
        static public bool PromptForPassword(string username, out string user, out string password)
        {
            var pass = new StringBuilder(100);
            var userPassword = new StringBuilder(100);
            // Appending the given name prefills the dialog's user field.
            userPassword.Append(username);
            var credui = new CREDUI_INFO();
            // cbSize must hold the struct's marshaled size for the native call to accept it.
            credui.cbSize = Marshal.SizeOf(credui);
            var save = false;
            var flags = CREDUI_FLAGS.DO_NOT_PERSIST | CREDUI_FLAGS.ALWAYS_SHOW_UI | CREDUI_FLAGS.GENERIC_CREDENTIALS;
            // The target name is the running app domain's friendly name. Each 100 passed matches
            // the capacity of its StringBuilder.
            var result = Native.Security.ActiveDirectorySecurity.CredUIPromptForCredentials(ref credui, AppDomain.CurrentDomain.FriendlyName, IntPtr.Zero,
                0, userPassword, 100, pass, 100, ref save, flags);
            user = userPassword.ToString();
            password = pass.ToString();
            return result == CredUIReturnCodes.NO_ERROR;
        }

        /// <summary>
        /// Returns true only when the dialog returns 0 and the buffer unpacks successfully;
        /// otherwise username and password stay empty. serverName is used only in the caption text.
        /// </summary>
        static public bool GetCredentialsVistaAndUp(String serverName, out String username, out String password)
        {
            username = string.Empty;
            password = string.Empty;

            CREDUI_INFO credui = new CREDUI_INFO();
            credui.pszCaptionText = "Please enter the credentials for " + serverName;
            credui.pszMessageText = "";
            credui.cbSize = Marshal.SizeOf(credui);
            uint authPackage = 0;
            IntPtr outCredBuffer = new IntPtr();
            uint outCredSize;
            bool save = false;
            var flags = CREDUIWIN_FLAGS.CREDUIWIN_ENUMERATE_CURRENT_USER;
            int result = Native.Security.ActiveDirectorySecurity.CredUIPromptForWindowsCredentials(ref credui,
                0,
                ref authPackage,
                IntPtr.Zero,
                0,
                out outCredBuffer,
                out outCredSize,
                ref save,
                flags);

            var usernameBuf = new StringBuilder(100);
            var passwordBuf = new StringBuilder(100);
            var domainBuf = new StringBuilder(100);

            // Each max value starts as its buffer's capacity and is passed by ref, so the unpack
            // call knows how much room it has.
            int maxUserName = 100;
            int maxDomain = 100;
            int maxPassword = 100;
            if (result == 0)
            {
                // Unpacks the opaque buffer into the three StringBuilders. domainBuf is filled but
                // not returned.
                if (Native.Security.ActiveDirectorySecurity.CredUnPackAuthenticationBuffer(1, outCredBuffer, outCredSize, usernameBuf, ref maxUserName,
                    domainBuf, ref maxDomain, passwordBuf, ref maxPassword))
                {
                    //Clear the memory allocated by CredUIPromptForWindowsCredentials 
                    Native.Security.ActiveDirectorySecurity.CoTaskMemFree(outCredBuffer);
                    username = usernameBuf.ToString();
                    password = passwordBuf.ToString();
                }
                else
                {
                    return false;
                }
            }
            // Reached either with result 0 after a successful unpack, giving true, or with any
            // nonzero dialog result, giving false.
            return result == 0;
        }
    }
}
