/*
 * Serializable test kit with a purchase date, a description, an owning Tester and a history of
 * Calibration records. LastCalibration works out the most recent entry from that history each time
 * it is read.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    [DataContract, Serializable]
    public class TestKit : ModelBase
    {
        public TestKit()
        {
            // Starts with an empty collection so that Calibrations and LastCalibration work on a
            // new kit without setup; the getter's fallback covers instances built without this
            // constructor.
            _calibrations = new ModelCollection<Calibration>();
        }

        private DateTime _purchaseDate;
        private string _description;
        private ModelCollection<Calibration> _calibrations;
        private Tester _tester; 

        [DataMember]
        public virtual Int32 TestKitID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        public virtual Calibration LastCalibration
        {
            get
            {
                // Sorts by CalibrationDate, newest first, and takes the head, or returns null when
                // the history is empty. With dates D1 < D2 it yields the D2 record; among equal
                // dates the stable sort keeps the item listed first.
                return Calibrations.OrderByDescending(c => c.CalibrationDate).FirstOrDefault();
            }
        }

        [DataMember]
        public virtual ModelCollection<Calibration> Calibrations
        {
            // When the field is null it returns a new empty collection without storing it, so
            // items added to that result are not kept on the kit.
            get { return _calibrations ?? new ModelCollection<Calibration>(); }
            set { _calibrations = value; }
        }

        [DataMember]
        public virtual String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [DataMember]
        public virtual DateTime PurchaseDate
        {
            get { return _purchaseDate; }
            set { _purchaseDate = value; }
        }

        [DataMember]
        public virtual Tester Tester
        {
            get { return _tester; }
            set { _tester = value; }
        } 
    }
}
