/*
 * Holds one measure unit record: an integer key, a MeasureUnit text, a MeasureUnitCode text, the
 * alteration date, the altering user and a form mode. The properties pass values straight through
 * with no validation. A new instance has null for both strings, while Refresh sets them to
 * String.Empty and resets the rest to their initializer values, so the two states differ only in
 * those strings.
 */
using System;

namespace NORDABEX.UMS.ELDATO.CodeLibrary
{
    [Serializable()]
    public class NordabexMeasureUnit
    {
        private int intMeasureUnitID = 0;
        private String strMeasureUnit;
        private String strMeasureUnitCode;
        /// <summary>
        /// DateTime(1, 1, 1) is DateTime.MinValue; Refresh puts the same value back.
        /// </summary>
        private DateTime dtDateAltered = new System.DateTime(1, 1, 1);
        private int intUserAltered = 0;
        private int intFormMode = 0;

        public Int32 MeasureUnitID
        {
            get
            {
                return intMeasureUnitID;
            }
            set
            {
                intMeasureUnitID = value;
            }
        }

        public string MeasureUnit
        {
            get
            {
                return strMeasureUnit;
            }
            set
            {
                strMeasureUnit = value;
            }
        }
        public string MeasureUnitCode
        {
            get
            {
                return strMeasureUnitCode;
            }
            set
            {
                strMeasureUnitCode = value;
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
        /// Clears the record for reuse; afterwards MeasureUnitCode.Length and similar calls work
        /// without a null check.
        /// </summary>
        public void Refresh()
        {
            intMeasureUnitID = 0;
            strMeasureUnit = String.Empty;
            strMeasureUnitCode = String.Empty;
            dtDateAltered = new System.DateTime(1, 1, 1);
            intUserAltered = 0;
            intFormMode = 0;
        }
    }
}
