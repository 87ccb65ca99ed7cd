/*
 * Holds serializable connection settings and turns them, plus a credential, into a request URL.
 * GetRequestUrl joins BaseUrl with a fixed path and the query from BuildQueryString. When Windows
 * authentication is off, that query carries the user name and password after DocStarEncrypt.
 * DocStarEncrypt uses EncryptCredentials and SeedValue together, and the seed is sent in the query
 * so the encoded values can be read.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.DocMgmtProviders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace NORDABEX.UMS.DocStar.Shared
{
    [Serializable]
    [DataContract]
    public class DocStarConfiguration
    {
        /// <summary>
        /// Appended after BaseUrl; it has no leading slash because GetRequestUrl supplies one when
        /// needed.
        /// </summary>
        private static string VenomLoc = @"dswv/venom.asp";
        /// <summary>
        /// Character map for DocStarEncrypt; a character's position here plus SeedValue gives its
        /// output code.
        /// </summary>
        private static string sMap = @"iGOnY8dRZ27CeVFg0IHBkuTxJ9EjlM3Sc4wmNqoP1pDyQA5rbLtU6vWXaf@h!zKs";
        [DataMember]
        public virtual string BaseUrl { get; set; }
        [DataMember]
        public virtual bool UseWindowsAuth { get; set; }
        [DataMember]
        public virtual bool EncryptCredentials { get; set; }
        [DataMember]
        public virtual int SeedValue { get; set; }
        [DataMember]
        public virtual bool IsManagedExternally { get; set; }
        public virtual string GetRequestUrl(DocMgmtProviderCredential cred)
        {
            StringBuilder ret = new StringBuilder();
            // Without a base address no URL is built, so callers get an empty string rather than a
            // bare path.
            if (string.IsNullOrEmpty(BaseUrl))
            {
                return string.Empty;
            }
            ret.AppendFormat("{0}", BaseUrl);
            if (! BaseUrl.Substring(BaseUrl.Length - 1).Equals(@"/"))
            {
                ret.Append(@"/");
            }
            ret.Append(VenomLoc);
            ret.Append(BuildQueryString(cred));
            return ret.ToString();
        }
        private string BuildQueryString(DocMgmtProviderCredential cred)
        {
            StringBuilder ret = new StringBuilder();
            ret.Append("?f=N&");
            if (!UseWindowsAuth)
            {
                // Values are percent-escaped after encoding; a null name or password becomes an
                // empty parameter.
                ret.AppendFormat("username={0}&password={1}&", Uri.EscapeDataString(DocStarEncrypt(cred.UserName) ?? string.Empty), Uri.EscapeDataString(DocStarEncrypt(cred.Password) ?? string.Empty));
                if (EncryptCredentials)
                {
                    ret.AppendFormat("sv={0}&e=-1&", SeedValue.ToString());
                }
            }
            return ret.ToString();
        }

        private string DocStarEncrypt(string plain)
        {
            if (!EncryptCredentials || string.IsNullOrEmpty(plain))
            {
                return plain;
            }
            // Padding with SeedValue spaces shifts every map index by the seed: with seed 3 the
            // first map character has index 3 and encodes as "04".
            string padLeft = sMap.PadLeft(sMap.Length + SeedValue);
            List<char> cipherList = padLeft.ToCharArray().ToList();
            // Pad spaces are filtered out so they never match input characters.
            var cih = from c in cipherList
                      where c != ' '
                      select new { Letter = c, HexText = (cipherList.IndexOf(c) + 1).ToString("X2") }
                      ;
            // Inner join drops input characters missing from the map; the rest become hex codes,
            // three digits once index+1 passes 255.
            var ret = from pt in plain.ToCharArray()
                      join ht in cih
                      on pt equals ht.Letter
                      select ht.HexText;
            // Aggregate throws when no input character was found in the map.
            return ret.Aggregate((s1, s2) => s1 = s1 + s2);
        }

    }
}
