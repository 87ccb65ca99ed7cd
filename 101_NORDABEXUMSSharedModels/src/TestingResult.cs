/*
 * Serializable record of one test: its date, a note and the outcome as a TestResult, plus links to
 * the Certificate, Calibration, Company and TestingCompany involved. Every property is a plain
 * get/set over its own field, and TestingResultID aliases the base ModelID.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class TestingResult : ModelBase
    {
        private Certificate _Certification;
        private Calibration _Calibaration;
        private DateTime _TestDate;
        private string _TestNote;
        private TestResult _Result;
        private Company _company;
        private TestingCompany _testingCompany;

        [DataMember]
        public virtual Int32 TestingResultID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }
        /// <summary>
        /// Named Certification but typed Certificate, backed by _Certification.
        /// </summary>
        [DataMember]
        public virtual Certificate Certification
        {
            get { return _Certification; }
            set { _Certification = value; }
        }
        [DataMember]
        public virtual Calibration Calibration
        {
            get { return _Calibaration; }
            set { _Calibaration = value; }
        }
        /// <summary>
        /// Holds DateTime.MinValue until assigned.
        /// </summary>
        [DataMember]
        public virtual DateTime TestDate
        {
            get { return _TestDate; }
            set { _TestDate = value; }
        }
        [DataMember]
        public virtual string TestNote
        {
            get { return _TestNote; }
            set { _TestNote = value; }
        }
        /// <summary>
        /// Holds the outcome as a reference to a TestResult lookup rather than as text;
        /// Result.Description gives the text.
        /// </summary>
        [DataMember]
        public virtual TestResult Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        [DataMember]
        public virtual Company Company
        {
            get { return _company; }
            set { _company = value; }
        }

        [DataMember]
        public virtual TestingCompany TestingCompany
        {
            get { return _testingCompany; }
            set { _testingCompany = value; }
        }
    }
}
