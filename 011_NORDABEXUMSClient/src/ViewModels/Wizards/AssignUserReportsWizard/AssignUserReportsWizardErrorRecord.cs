/*
 * Holds one failed report assignment for the wizard's error list: the user, the report type and
 * company as text, and the error message, each marked as a data member so the record can be
 * serialized.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.AssignUserReportsWizard
{
    [Serializable]
    [DataContract]
    public class AssignUserReportsWizardErrorRecord 
    {
        [DataMember]
        public NORDABEX.UMS.Client.ViewModels.Common.SelectableUserViewModel AssignedUser { get; set; }

        [DataMember]
        public string ReportType { get; set; }

        [DataMember]
        public string Company { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }


        public AssignUserReportsWizardErrorRecord()
        {
        }

        /// <summary>
        /// Fills all four values at once; the empty constructor lets a serializer build the record
        /// first and set them afterwards.
        /// </summary>
        public AssignUserReportsWizardErrorRecord(NORDABEX.UMS.Client.ViewModels.Common.SelectableUserViewModel item, string reportType, string company, string errorMessage)
        {
            AssignedUser = item;
            ReportType = reportType;
            Company = company;
            ErrorMessage = errorMessage;
        }
    }
}
