/*
 * Holds one meter register reading as it is entered: register, reading, measurement type, serial
 * number, dial and decimal counts, and estimate details. ReadingIsValid checks that the reading
 * fits within NumDials integer digits and NumDecimals fractional digits. The attribute on Reading
 * ties its validation to that check. Precision adds the two counts, and a combined label joins the
 * serial number and the measurement type. Every setter raises changing and changed notifications
 * only when the value actually differs.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class SimpleReadViewModel : ViewModelBase
    {
        private int registerID;
        private decimal? reading;
        private string readMeasurementType;
        private string serialNumber;
        /// <summary>
        /// Both counts start at 0. Until they are set, any reading with a non-zero integer part or
        /// a non-zero fraction fails ReadingIsValid.
        /// </summary>
        private byte numDials = 0;
        private byte numDecimals = 0;
        private int? estimateTypeID;
        private DateTime? estimateDateFrom;
        private DateTime? estimateDateTo;
        private decimal? estimatedConsumption;
        
        public int RegisterID
        {
            get
            {
                return registerID;
            }
            set
            {
                if (registerID != value)
                {
                    this.OnPropertyChanging(() => RegisterID);
                    registerID = value;
                    this.OnPropertyChanged(() => RegisterID);
                }
            }
        }

        /// <summary>
        /// The validation attribute points at ReadingIsValid by name and reports "Reading is
        /// invalid" when that property is false.
        /// </summary>
        [NordabexIsTrueProperty("ReadingIsValid", "Reading is invalid")]
        public decimal? Reading
        {
            get
            {
                return reading;
            }
            set
            {
                if (reading != value)
                {
                    this.OnPropertyChanging(() => Reading);
                    reading = value;
                    this.OnPropertyChanged(() => Reading);
                }
            }
        }

        public bool ReadingIsValid
        {
            get
            {
                // A missing reading counts as invalid.
                if (!reading.HasValue)
                    return false;

                // The text comes from the decimal's ToString under the current culture and is
                // split on '.'.
                var splitReading = reading.ToString().Trim().Split('.');
                if (splitReading.Count() > 2)
                    return false;

                // Leading zeros of the integer part and trailing zeros of the fraction are not
                // counted as digits. With 5 dials and 2 decimals, 123.450 gives "123" (3 digits)
                // and "45" (2 digits), so it is valid. 123456 has 6 integer digits and is invalid.
                // 0.5 gives an empty integer part. A minus sign counts toward the integer length.
                var integerSplit = splitReading[0].TrimStart('0');
                var decimalSplit = string.Empty;

                if (splitReading.Count() == 2)
                    decimalSplit = splitReading[1].TrimEnd('0');

                if (integerSplit.Length > NumDials)
                    return false;

                if (decimalSplit.Length > NumDecimals)
                    return false;

                return true;
            }
        }

        public string ReadMeasurementType
        {
            get
            {
                return readMeasurementType;
            }
            set
            {
                if (readMeasurementType != value)
                {
                    this.OnPropertyChanging(() => ReadMeasurementType);
                    readMeasurementType = value;
                    this.OnPropertyChanged(() => ReadMeasurementType);
                }
            }
        }

        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                if (serialNumber != value)
                {
                    this.OnPropertyChanging(() => SerialNumber);
                    serialNumber = value;
                    this.OnPropertyChanged(() => SerialNumber);
                }
            }
        }

        public string SerialNumberAndReadMeasurementType
        {
            get
            {
                // "M123" and "Water" give "M123 (Water) Read". Null parts leave empty gaps, such
                // as " () Read".
                return SerialNumber + " (" + ReadMeasurementType + ") Read";
            }
        }

        /// <summary>
        /// Both bytes widen to int before adding, so 5 dials and 2 decimals give 7.
        /// </summary>
        public int Precision => numDials + numDecimals;

        public byte NumDials
        {
            get
            {
                return numDials;
            }
            set
            {
                // A change to NumDials or NumDecimals notifies only for that property, not for
                // Reading, ReadingIsValid or Precision.
                if (numDials != value)
                {
                    this.OnPropertyChanging(() => NumDials);
                    numDials = value;
                    this.OnPropertyChanged(() => NumDials);
                }
            }
        }

        public byte NumDecimals
        {
            get
            {
                return numDecimals;
            }
            set
            {
                if (numDecimals != value)
                {
                    this.OnPropertyChanging(() => NumDecimals);
                    numDecimals = value;
                    this.OnPropertyChanged(() => NumDecimals);
                }
            }
        }

        public int? EstimateTypeID
        {
            get
            {
                return estimateTypeID;
            }
            set
            {
                if (estimateTypeID != value)
                {
                    this.OnPropertyChanging(() => EstimateTypeID);
                    estimateTypeID = value;
                    this.OnPropertyChanged(() => EstimateTypeID);
                }
            }
        }

        public DateTime? EstimateDateFrom
        {
            get
            {
                return estimateDateFrom;
            }
            set
            {
                if (estimateDateFrom != value)
                {
                    this.OnPropertyChanging(() => EstimateDateFrom);
                    estimateDateFrom = value;
                    this.OnPropertyChanged(() => EstimateDateFrom);
                }
            }
        }

        public DateTime? EstimateDateTo
        {
            get
            {
                return estimateDateTo;
            }
            set
            {
                if (estimateDateTo != value)
                {
                    this.OnPropertyChanging(() => EstimateDateTo);
                    estimateDateTo = value;
                    this.OnPropertyChanged(() => EstimateDateTo);
                }
            }
        }

        public decimal? EstimatedConsumption
        {
            get
            {
                return estimatedConsumption;
            }
            set
            {
                if (estimatedConsumption != value)
                {
                    this.OnPropertyChanging(() => EstimatedConsumption);
                    estimatedConsumption = value;
                    this.OnPropertyChanged(() => EstimatedConsumption);
                }
            }
        }
    }
}
