using System;

using Soltera.Data;

namespace Soltera.Web.Client
{
    /// <summary>
    /// Defines the values used for recurring transaction schedules.
    /// </summary>
    public class RecurringSchedule : SolteraEnumeration
    {
        /// <summary>
        /// First day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_1;
        /// <summary>
        /// Second day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_2;
        /// <summary>
        /// Third day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_3;
        /// <summary>
        /// Fourth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_4;
        /// <summary>
        /// Fifth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_5;
        /// <summary>
        /// Sixth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_6;
        /// <summary>
        /// Seventh day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_7;
        /// <summary>
        /// Eighth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_8;
        /// <summary>
        /// Ninth day off month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_9;
        /// <summary>
        /// Tenth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_10;
        /// <summary>
        /// Eleventh day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_11;
        /// <summary>
        /// Twelfth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_12;
        /// <summary>
        /// Thirteenth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_13;
        /// <summary>
        /// Fourteenth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_14;
        /// <summary>
        /// Fifteenth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_15;
        /// <summary>
        /// Sixteenth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_16;
        /// <summary>
        /// Seventeeth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_17;
        /// <summary>
        /// Eighteenth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_18;
        /// <summary>
        /// Nineteenth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_19;
        /// <summary>
        /// Twentieth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_20;
        /// <summary>
        /// Twenty-first day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_21;
        /// <summary>
        /// Twenty-second day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_22;
        /// <summary>
        /// Twenty-third day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_23;
        /// <summary>
        /// Twenty-fourth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_24;
        /// <summary>
        /// Twenty-fifth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_25;
        /// <summary>
        /// Twenty-sixth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_26;
        /// <summary>
        /// Twenty-seventh day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_27;
        /// <summary>
        /// Twenty-eithth day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_28;
        /// <summary>
        /// Last day of month.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_LAST;
        /// <summary>
        /// Firsth day of month, plus the fifteenth.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_1_15;
        /// <summary>
        /// Fifth day of month, plus the twentieth.
        /// </summary>
        public static readonly RecurringSchedule MONTHLY_5_20;
        /// <summary>
        /// Monday.
        /// </summary>
        public static readonly RecurringSchedule WEEKLY_MON;
        /// <summary>
        /// Tuesday.
        /// </summary>
        public static readonly RecurringSchedule WEEKLY_TUE;
        /// <summary>
        /// Wednesday.
        /// </summary>
        public static readonly RecurringSchedule WEEKLY_WED;
        /// <summary>
        /// Thursday.
        /// </summary>
        public static readonly RecurringSchedule WEEKLY_THU;
        /// <summary>
        /// Friday.
        /// </summary>
        public static readonly RecurringSchedule WEEKLY_FRI;
        /// <summary>
        /// Saturday.
        /// </summary>
        public static readonly RecurringSchedule WEEKLY_SAT;
        /// <summary>
        /// Sunday.
        /// </summary>
        public static readonly RecurringSchedule WEEKLY_SUN;
        /// <summary>
        /// Every other friday, with even week number.
        /// </summary>
        public static readonly RecurringSchedule BIWEEKLY_FRI_EVEN;
        /// <summary>
        /// Every other friday with odd week number.
        /// </summary>
        public static readonly RecurringSchedule BIWEEKLY_FRI_ODD;
        /// <summary>
        /// First day of the quarter.
        /// </summary>
        public static readonly RecurringSchedule QUARTERLY_1;
        /// <summary>
        /// Last day of the quarter.
        /// </summary>
        public static readonly RecurringSchedule QUARTERLY_LAST;
        /// <summary>
        /// First day of the first quarter.
        /// </summary>
        public static readonly RecurringSchedule YEARLY_Q1_1;
        /// <summary>
        /// First day of the second quarter.
        /// </summary>
        public static readonly RecurringSchedule YEARLY_Q2_1;
        /// <summary>
        /// First day of the third quarter.
        /// </summary>
        public static readonly RecurringSchedule YEARLY_Q3_1;
        /// <summary>
        /// First day of the forth quarter.
        /// </summary>
        public static readonly RecurringSchedule YEARLY_Q4_1;

        #region Enumration Internal

        /// <summary>
        /// The member names here are the values sent on the wire, and their order gives each
        /// instance's index in allReferences. To add a schedule, add a member here, a public field,
        /// and an assignment in the static constructor. Renaming a member changes the value sent.
        /// </summary>
        private enum Enumerated
        {
            MONTHLY_1, 
            MONTHLY_2,
            MONTHLY_3,
            MONTHLY_4,
            MONTHLY_5,
            MONTHLY_6,
            MONTHLY_7,
            MONTHLY_8,
            MONTHLY_9,
            MONTHLY_10,
            MONTHLY_11,
            MONTHLY_12,
            MONTHLY_13,
            MONTHLY_14,
            MONTHLY_15,
            MONTHLY_16,
            MONTHLY_17,
            MONTHLY_18,
            MONTHLY_19,
            MONTHLY_20,
            MONTHLY_21,
            MONTHLY_22,
            MONTHLY_23,
            MONTHLY_24,
            MONTHLY_25,
            MONTHLY_26,
            MONTHLY_27,
            MONTHLY_28,
            MONTHLY_LAST,
            MONTHLY_1_15,
            MONTHLY_5_20,

            WEEKLY_MON,
            WEEKLY_TUE,
            WEEKLY_WED,
            WEEKLY_THU,
            WEEKLY_FRI,
            WEEKLY_SAT,
            WEEKLY_SUN,

            BIWEEKLY_FRI_EVEN,
            BIWEEKLY_FRI_ODD,

            QUARTERLY_1,
            QUARTERLY_LAST,

            YEARLY_Q1_1,
            YEARLY_Q2_1,
            YEARLY_Q3_1,
            YEARLY_Q4_1,
        }
        #endregion

        /// <summary>
        /// Parallel arrays: allValues[i] is the value held by allReferences[i].
        /// </summary>
        private static string[] allValues = null;
        private static RecurringSchedule[] allReferences = null;

        /// <summary>
        /// Query-string key used by ToQueryString for every schedule.
        /// </summary>
        protected override string Key
        {
            get
            {
                return Request.RECURRING_SCHEDULE;
            }
        }

        /// <summary>
        /// Builds one instance per enum name, in declaration order. For example, MONTHLY_1 lands at
        /// index 0, MONTHLY_LAST at 28 and WEEKLY_MON at 31, for 46 instances in all. The public
        /// fields are readonly, so they can only be set here, after the arrays exist.
        /// </summary>
        static RecurringSchedule()
        {
            allValues = Enum.GetNames(typeof(Enumerated));
            allReferences = new RecurringSchedule[allValues.Length];

            for (int i = 0; i < allValues.Length; i++)
            {
                allReferences[i] = new RecurringSchedule(allValues[i]);
            }

            // Each enum member's ordinal picks its matching instance out of the array.
            MONTHLY_1 = allReferences[(int)Enumerated.MONTHLY_1];
            MONTHLY_2 = allReferences[(int)Enumerated.MONTHLY_2];
            MONTHLY_3 = allReferences[(int)Enumerated.MONTHLY_3];
            MONTHLY_4 = allReferences[(int)Enumerated.MONTHLY_4];
            MONTHLY_5 = allReferences[(int)Enumerated.MONTHLY_5];
            MONTHLY_6 = allReferences[(int)Enumerated.MONTHLY_6];
            MONTHLY_7 = allReferences[(int)Enumerated.MONTHLY_7];
            MONTHLY_8 = allReferences[(int)Enumerated.MONTHLY_8];
            MONTHLY_9 = allReferences[(int)Enumerated.MONTHLY_9];
            MONTHLY_10 = allReferences[(int)Enumerated.MONTHLY_10];
            MONTHLY_11 = allReferences[(int)Enumerated.MONTHLY_11];
            MONTHLY_12 = allReferences[(int)Enumerated.MONTHLY_12];
            MONTHLY_13 = allReferences[(int)Enumerated.MONTHLY_13];
            MONTHLY_14 = allReferences[(int)Enumerated.MONTHLY_14];
            MONTHLY_15 = allReferences[(int)Enumerated.MONTHLY_15];
            MONTHLY_16 = allReferences[(int)Enumerated.MONTHLY_16];
            MONTHLY_17 = allReferences[(int)Enumerated.MONTHLY_17];
            MONTHLY_18 = allReferences[(int)Enumerated.MONTHLY_18];
            MONTHLY_19 = allReferences[(int)Enumerated.MONTHLY_19];
            MONTHLY_20 = allReferences[(int)Enumerated.MONTHLY_20];
            MONTHLY_21 = allReferences[(int)Enumerated.MONTHLY_21];
            MONTHLY_22 = allReferences[(int)Enumerated.MONTHLY_22];
            MONTHLY_23 = allReferences[(int)Enumerated.MONTHLY_23];
            MONTHLY_24 = allReferences[(int)Enumerated.MONTHLY_24];
            MONTHLY_25 = allReferences[(int)Enumerated.MONTHLY_25];
            MONTHLY_26 = allReferences[(int)Enumerated.MONTHLY_26];
            MONTHLY_27 = allReferences[(int)Enumerated.MONTHLY_27];
            MONTHLY_28 = allReferences[(int)Enumerated.MONTHLY_28];
            MONTHLY_LAST = allReferences[(int)Enumerated.MONTHLY_LAST];
            MONTHLY_1_15 = allReferences[(int)Enumerated.MONTHLY_1_15];
            MONTHLY_5_20 = allReferences[(int)Enumerated.MONTHLY_5_20];

            WEEKLY_MON = allReferences[(int)Enumerated.WEEKLY_MON];
            WEEKLY_TUE = allReferences[(int)Enumerated.WEEKLY_TUE];
            WEEKLY_WED = allReferences[(int)Enumerated.WEEKLY_WED];
            WEEKLY_THU = allReferences[(int)Enumerated.WEEKLY_THU];
            WEEKLY_FRI = allReferences[(int)Enumerated.WEEKLY_FRI];
            WEEKLY_SAT = allReferences[(int)Enumerated.WEEKLY_SAT];
            WEEKLY_SUN = allReferences[(int)Enumerated.WEEKLY_SUN];

            BIWEEKLY_FRI_EVEN = allReferences[(int)Enumerated.BIWEEKLY_FRI_EVEN];
            BIWEEKLY_FRI_ODD = allReferences[(int)Enumerated.BIWEEKLY_FRI_ODD];

            QUARTERLY_1 = allReferences[(int)Enumerated.QUARTERLY_1];
            QUARTERLY_LAST = allReferences[(int)Enumerated.QUARTERLY_LAST];

            YEARLY_Q1_1 = allReferences[(int)Enumerated.YEARLY_Q1_1];
            YEARLY_Q2_1 = allReferences[(int)Enumerated.YEARLY_Q2_1];
            YEARLY_Q3_1 = allReferences[(int)Enumerated.YEARLY_Q3_1];
            YEARLY_Q4_1 = allReferences[(int)Enumerated.YEARLY_Q4_1];

        }

        /// <summary>
        /// Private, so the 46 instances made in the static constructor are the only ones.
        /// </summary>
        private RecurringSchedule(string value) : base(value)
        {
        }

        /// <summary>
        /// Find an instance of RecurringSchedule that matches the given value.
        /// </summary>
        /// <param name="keyValue">the value</param>
        /// <returns>the matching instance or null if none found</returns>
        public static RecurringSchedule Lookup(string keyValue)
        {
            // Linear, case-sensitive scan over all values. Returns the shared instance, or null
            // for null, empty or unknown input.
            RecurringSchedule rs = null;
            if (string.IsNullOrEmpty(keyValue))
            {
                return rs;
            }

            for (int i = 0; i < allReferences.Length; i++)
            {
                string s = allValues[i];

                if (keyValue.Equals(s))
                {
                    return allReferences[i];
                }
            }

            return rs;
        }
    }
}
