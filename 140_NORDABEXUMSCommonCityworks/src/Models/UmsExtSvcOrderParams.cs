/*
 * Bundles query inputs: a company id, a scheduled-date range, a filter type and text, an
 * IncludeExported flag and a generating process name. These line up by name with DateScheduled,
 * IsExported and WOGenProcess on UmsCwExternalSOExport. Both dates are non-nullable, so unset
 * bounds read as DateTime.MinValue, and the strings stay null until set.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [DataContract]
    public class UmsExtSvcOrderParams
    {


        [DataMember]
        public virtual int CompanyID
        {
            get;
            set;
        }


        [DataMember]
        public virtual DateTime FromDateScheduled
        {
            get;
            set;
        }


        [DataMember]
        public virtual DateTime ToDateScheduled
        {
            get;
            set;
        }


        [DataMember]
        public virtual string FilterType
        {
            get;
            set;
        }


        [DataMember]
        public virtual string FilterText
        {
            get;
            set;
        }


        [DataMember]
        public virtual bool IncludeExported
        {
            get;
            set;
        }


        [DataMember]
        public virtual string GenProcess
        {
            get;
            set;
        }


    }
}
