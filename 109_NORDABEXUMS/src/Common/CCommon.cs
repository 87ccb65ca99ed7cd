/*
 * Serializable base record holding an integer ID and a last-altered timestamp, both fixed by the
 * constructor and exposed only through read-only properties.
 */
using System;

namespace Common
{
    /// <summary>
    /// CCommon
    /// 
    /// </summary>
	[Serializable()]
    public class CCommon
    {
        private int intID;
        private DateTime dtDateAltered;

        public CCommon(int id, DateTime dateAltered)
        {
            intID = id;
            dtDateAltered = dateAltered;
        }
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get { return intID; }
        }
        public DateTime DateAltered
        {
            get { return dtDateAltered; }
        }
    }
}
