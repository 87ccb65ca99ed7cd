/*
 * Defines eight SEC codes as shared instances of a closed enumeration, written under the
 * Request.ACH_SEC_CODE key in query fragments. Lookup maps a received string back to one of them.
 */
using System;

using Soltera.Data;

namespace Soltera.Web.Client
{
    public class SECCode : SolteraEnumeration
    {
        public static SECCode CCD = new SECCode("CCD");
        public static SECCode PPD = new SECCode("PPD");
        public static SECCode WEB = new SECCode("WEB");
        public static SECCode TEL = new SECCode("TEL");
        public static SECCode POP = new SECCode("POP");
        public static SECCode ARC = new SECCode("ARC");
        public static SECCode RCK = new SECCode("RCK");
        public static SECCode DEF = new SECCode("DEF");

        /// <summary>
        /// Private, so the eight static fields are the only instances and callers can compare them
        /// by reference.
        /// </summary>
        private SECCode(string value) : base(value)
        {
        }

        #region SolteraEnumeration implementation

        protected override string Key
        {
            get { return Request.ACH_SEC_CODE; }
        }

        /// <summary>
        /// Compares the exact, case-sensitive value against each code in turn and returns the
        /// shared instance. Null, empty or unmatched input returns null, so "web" yields null.
        /// Adding a code needs both a new field and a new branch here.
        /// </summary>
        public static SECCode Lookup(string value)
        {
            SECCode code = null;
            if (!string.IsNullOrEmpty(value))
            {
                if (SECCode.CCD.Value.Equals(value))
                {
                    code = SECCode.CCD;
                }
                else if (SECCode.PPD.Value.Equals(value))
                {
                    code = SECCode.PPD;
                }
                else if (SECCode.WEB.Value.Equals(value))
                {
                    code = SECCode.WEB;
                }
                else if (SECCode.TEL.Value.Equals(value))
                {
                    code = SECCode.TEL;
                }
                else if (SECCode.POP.Value.Equals(value))
                {
                    code = SECCode.POP;
                }
                else if (SECCode.ARC.Value.Equals(value))
                {
                    code = SECCode.ARC;
                }
                else if (SECCode.RCK.Value.Equals(value))
                {
                    code = SECCode.RCK;
                }
                else if (SECCode.DEF.Value.Equals(value))
                {
                    code = SECCode.DEF;
                }
            }
            
            return code;
        }
        #endregion
    }
}
