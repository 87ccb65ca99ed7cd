/*
 * Creates a Windows .lnk shortcut through the WScript.Shell COM object, using late binding, so no
 * compile-time reference to that component is needed. The target path is always set. Arguments and
 * description are set only when they are non-empty.
 */
using System;
using System.Reflection;

namespace NORDABEX.UMS.SDK.Common.Utils
{
    public static class ShortcutUtils
    {
        /// <summary>
        /// Usage:
        /// CreateShortcut(@"C:\Users\Public\Desktop\My Shortcut.lnk",
        /// @"C:\WINDOWS\Notepad.exe", "This is my shortcut name!", null);
        /// </summary>
        public static void CreateShortcut(string pathLink, string targetPath, string description, string arguments)
        {
            // If WScript.Shell is not registered, this returns null and CreateInstance on the next
            // line throws.
            Type t = Type.GetTypeFromProgID("WScript.Shell");
            object o = Activator.CreateInstance(t);
            var sl = (IWshShortcut)t.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, o, new object[] { pathLink });
            sl.TargetPath = targetPath;
            if (!string.IsNullOrEmpty(arguments))
            {
                sl.Arguments = arguments;
            }
            if (!string.IsNullOrEmpty(description))
            {
                sl.Description = description;
            }
            // Nothing is written to disk until Save is called.
            sl.Save();
        }
    }
}
