/*
 * Holds one item record with an integer key, an MFItemCode string, an MFItem string, a service
 * key, the alteration date, the altering user and a form mode. The two strings have no initializer
 * and stay null in a new instance. Refresh is the only member that turns them into String.Empty;
 * it otherwise restores the initializer values.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class MultipleFixedItem
    {
        private int intMFItemID=0;
        /// <summary>
        /// This is null until it is assigned or until Refresh runs, so code that calls string
        /// methods on MFItemCode of a new instance must check for null first.
        /// </summary>
        private String strMFItemCode;
        private String strMFItem;
        private int intServiceID=0;
        private DateTime dtDateAltered= new System.DateTime(1,1,1);
        private int intUserAltered=0;
        private int intFormMode=0;


        public Int32 MFItemID
        {
            get
            {
                return intMFItemID;
            }
            set
            {
                intMFItemID = value;
            }
        }
        public string MFItemCode
        {
            get
            {
                return strMFItemCode;
            }
            set
            {
                strMFItemCode = value;
            }
        }
        public string MFItem
        {
            get
            {
                return strMFItem;
            }
            set
            {
                strMFItem = value;
            }
        }
        public Int32 ServiceID
        {
            get
            {
                return intServiceID;
            }
            set
            {
                intServiceID = value;
            }
        }
        public DateTime DateAltered
        {
            get
            {
                return dtDateAltered;
            }
            set
            {
                dtDateAltered = value;
            }
        }
        public Int32 UserAltered
        {
            get
            {
                return intUserAltered;
            }
            set
            {
                intUserAltered = value;
            }
        }
        public Int32 FormMode
        {
            get
            {
                return intFormMode;
            }
            set
            {
                intFormMode = value;
            }
        }
        /// <summary>
        /// After this call every string is empty and every number is zero, so one instance can be
        /// cleared and reused for another item.
        /// </summary>
        public void Refresh()
        {
            intMFItemID = 0;
            strMFItemCode = String.Empty;
            strMFItem = String.Empty;
            intServiceID = 0;
            dtDateAltered = new System.DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
