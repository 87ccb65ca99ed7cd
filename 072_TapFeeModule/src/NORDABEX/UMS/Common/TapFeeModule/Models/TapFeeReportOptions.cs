/*
 * Data contract for the filters a report request passes to FetchTapFeeReportData: a stamp date
 * range, a vacancy status, and limit and ordering strings. Each property only reads or writes its
 * backing field, with no checks.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Common.TapFeeModule.Models
{
    [Serializable]
    [DataContract]
    public class TapFeeReportOptions: ModelBase
    {
        /// <summary>
        /// Both strings stay null until set, unlike the master model's empty defaults.
        /// </summary>
        string _limitOptions;
        string _orderBy;
        DateTime _stampFrom;
        DateTime _stampTo;
        /// <summary>
        /// Left unset, this is zero, no defined vacancy status, and both dates are
        /// DateTime.MinValue.
        /// </summary>
        TapFeeReportEnumermations.TapFeeReportVacancyStatus _vacancyStatus;

        [DataMember]
        public TapFeeReportEnumermations.TapFeeReportVacancyStatus VacancyStatus 
        { 
            get { return _vacancyStatus; }
            set { _vacancyStatus = value; }
        }

        [DataMember]
        public DateTime StampTo
        {
            get { return _stampTo; }
            set { _stampTo = value; }
        }

        [DataMember]
        public DateTime StampFrom
        {
            get { return _stampFrom; }
            set { _stampFrom = value; }
        }

        [DataMember]
        public string LimitOptions
        {
            get { return _limitOptions; }
            set { _limitOptions = value; }
        }

        [DataMember]
        public string OrderBy
        {
            get { return _orderBy; }
            set { _orderBy = value; }
        }
    }
}
