/*
 * Holds the name, path, class and user principal name of a directory entry; the constructor and
 * setters are internal, so only this assembly can create and fill one.
 */
using System.IO;
using System.DirectoryServices;

namespace NORDABEX.UMS.SDK.Common.ActiveDirectory
{
    public class DirectoryObject
    {
        #region Propoerties
        public string Name { get; internal set; }
        public string Path { get; internal set; }
        public string Class { get; internal set; }
        public string UserPrincipalName { get; internal set; }
        #endregion

        #region CTOR
        internal DirectoryObject() { }
        #endregion
    }
}
