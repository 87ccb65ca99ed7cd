/*
 * Holds one route record: a route key, a cycle key, a Route text, a RouteNo text, a company key,
 * an active flag, the alteration date, the altering user and a form mode. Every property passes
 * its value through unchanged. Numbers start at zero and the flag at false through the
 * initializers, and the two strings start null. Refresh restores the initial values with
 * String.Empty for the strings, so one instance can be cleared and filled for another route.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexRoute
    {
        private int intRouteID = 0;
        private int intCycleID = 0;
        private String strRoute;
        /// <summary>
        /// RouteNo is kept as a string, so values such as "007" keep their leading zeros and sort
        /// as text, where "10" comes before "9".
        /// </summary>
        private String strRouteNo;
        /// <summary>
        /// This is declared as Int32 while the other keys use int; both are the same type.
        /// </summary>
        private Int32 intCompanyID = 0;
        private Boolean blnIsActive = false;
        private DateTime dtDateAltered = new DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;

        public Int32 RouteID
        {
            get
            {
                return intRouteID;
            }
            set
            {
                intRouteID = value;
            }
        }

        public Int32 CycleID
        {
            get
            {
                return intCycleID;
            }
            set
            {
                intCycleID = value;
            }
        }
        public String Route
        {
            get
            {
                return strRoute;
            }
            set
            {
                strRoute = value;
            }
        }
        public String RouteNo
        {
            get
            {
                return strRouteNo;
            }
            set
            {
                strRouteNo = value;
            }
        }
        public Int32 CompanyID
        {
            get
            {
                return intCompanyID;
            }
            set
            {
                intCompanyID = value;
            }
        }
        public Boolean IsActive
        {
            get
            {
                return blnIsActive;
            }
            set
            {
                blnIsActive = value;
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
        /// Resets the fields in declaration order; the order does not matter because no step reads
        /// another field.
        /// </summary>
        public void Refresh()
        {
            intRouteID=0;
            intCycleID=0;
            strRoute=String.Empty;
            strRouteNo=String.Empty;
            intCompanyID=0;
            blnIsActive=false;
            dtDateAltered= new DateTime(1,1,1);
            intUserAltered=0;
            intFormMode=0;
        }

    }
}
