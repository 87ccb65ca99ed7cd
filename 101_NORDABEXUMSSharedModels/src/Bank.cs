/*
 * Holds a bank's code, name, routing number, address and phone for data-contract transfer, with
 * BankID stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract]
    [Serializable]
    public class Bank : ModelBase
    {

      //private variables
    	private string strBankCode;
        private string strBankName;
        private string strRoutingNo;
        private Address adrBankAddress;
        private Phone phnPhone;

        #region Public Properties
        /// <summary>
        /// BankID has no backing field. It reads and writes ModelID, so both names always hold the
        /// same value.
        /// </summary>
        [DataMember]
        public virtual int BankID
        {
            get { return base.ModelID; }
            set { base.ModelID = value; }
        }

        [DataMember]
        public virtual string BankCode
        {
            get
            {
                return strBankCode;
            }
            set
            {
                strBankCode = value;
            }
        }

        [DataMember]
        public virtual string BankName
        {
            get
            {
                return strBankName;
            }
            set
            {
                strBankName = value;
            }
        }

        /// <summary>
        /// RoutingNo is kept as a string, so leading zeros and formatting survive exactly as set.
        /// </summary>
        [DataMember]
        public virtual string RoutingNo
        {
            get
            {
                return strRoutingNo;
            }
            set
            {
                strRoutingNo = value;
            }
        }

        /// <summary>
        /// Address and Phone stay null until assigned. Nothing here creates them on demand, so
        /// callers must check before reading their members.
        /// </summary>
        [DataMember]
        public virtual Address Address
        {
            get
            {
                return adrBankAddress;
            }
            set
            {
                adrBankAddress = value;
            }
        }

        [DataMember]
        public virtual Phone Phone
        {
            get
            {
                return phnPhone;
            }
            set
            {
                phnPhone = value;
            }
        }
        #endregion


    }
}
