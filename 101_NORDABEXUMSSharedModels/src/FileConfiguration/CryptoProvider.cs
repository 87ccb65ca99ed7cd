/*
 * Wraps a CryptoProviderEnum value as a model whose ID is the enum's integer and whose Type is the
 * enum member's name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration {
    [Serializable]
    [DataContract]
    public class CryptoProvider : ModelBase {
        [DataMember]
        public int CryptoProviderID {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public string Type {
            get;
            set;
        }

        public CryptoProvider() {
        }

        /// <summary>
        /// For a value that is not a named member, ToString yields its number as text, so Type then
        /// holds digits.
        /// </summary>
        public CryptoProvider(CryptoProviderEnum cryptoProviderEnum) {
            CryptoProviderID = (int) cryptoProviderEnum;
            Type = cryptoProviderEnum.ToString();
        }
    }
}
