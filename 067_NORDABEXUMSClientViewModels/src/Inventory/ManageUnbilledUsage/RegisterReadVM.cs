/*
 * Holds one meter register reading as editable text and decides whether that text fits the
 * register it belongs to. ReadingIsValid parses the text and measures its digits against the Dials
 * and Decimals of the linked RegisterInstallationVM. IsValid adds that check to the base
 * validation. ToModel and FromModel convert between the text and the model's decimal Reading.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage;
using System;
using System.Data.SqlTypes;

namespace NORDABEX.UMS.Client.ViewModels.Inventory.ManageUnbilledUsage
{
    public class RegisterReadVM : StatefulViewModelBase<RegisterRead, RegisterReadVM>
    {
        private long registerReadId;
        private int registerInstallationId;
        private string readingString;
        private DateTime readDate;
        private int inventoryItemMeterRegisterId;
        private RegisterInstallationVM registerInstallation;

        public long RegisterReadId
        {
            get
            {
                return this.registerReadId;
            }
            set
            {
                if (this.registerReadId != value)
                {
                    OnPropertyChanging(() => this.RegisterReadId);
                    this.registerReadId = value;
                    OnPropertyChanged(() => this.RegisterReadId);
                }
            }
        }

        public int RegisterInstallationId
        {
            get
            {
                return this.registerInstallationId;
            }
            set
            {
                if (this.registerInstallationId != value)
                {
                    OnPropertyChanging(() => this.RegisterInstallationId);
                    this.registerInstallationId = value;
                    OnPropertyChanged(() => this.RegisterInstallationId);
                }
            }
        }

        /// <summary>
        /// The reading is kept as typed text rather than a decimal, so input that does not parse
        /// can still be held; the attribute names ReadingIsValid as its check.
        /// </summary>
        [NordabexIsTrueProperty("ReadingIsValid", ClientExceptionName.RegisterReadingDigitsLargerThanRegisterDigits)]
        public string ReadingString
        {
            get
            {
                return this.readingString;
            }
            set
            {
                if (this.readingString != value)
                {
                    OnPropertyChanging(() => this.ReadingString);
                    this.readingString = value;
                    OnPropertyChanged(() => this.ReadingString);
                }
            }
        }

        public bool ReadingIsValid
        {
            get
            {
                decimal value;
                // Unparsable text, including null or empty, fails at once; parsing uses the
                // current culture.
                if (!decimal.TryParse(this.readingString, out value))
                {
                    return false;
                }

                // SqlDecimal exposes digit counts: Scale is the number of digits after the point
                // and Precision the total. For 123.45 that is scale 2 and precision 5, which
                // passes a register with 5 dials and 2 decimals (Precision 7). 1.234 fails with
                // scale 3, and trailing zeros count, so 1.500 also has scale 3.
                var sqlReading = new SqlDecimal(value);
                // Requires RegisterInstallation to be set; negative readings are rejected even
                // when their digits fit.
                return sqlReading.Scale <= this.RegisterInstallation.Decimals && sqlReading.Precision <= this.RegisterInstallation.Precision
                    && value >= 0;
            }
        }

        public DateTime ReadDate
        {
            get
            {
                return this.readDate;
            }
            set
            {
                if (this.readDate != value)
                {
                    OnPropertyChanging(() => this.ReadDate);
                    this.readDate = value;
                    OnPropertyChanged(() => this.ReadDate);
                }
            }
        }

        public int InventoryItemMeterRegisterID
        {
            get
            {
                return this.inventoryItemMeterRegisterId;
            }
            set
            {
                if (this.inventoryItemMeterRegisterId != value)
                {
                    OnPropertyChanging(() => this.InventoryItemMeterRegisterID);
                    this.inventoryItemMeterRegisterId = value;
                    OnPropertyChanged(() => this.InventoryItemMeterRegisterID);
                }
            }
        }

        /// <summary>
        /// This is the installation whose Dials and Decimals bound the reading; assigning it does
        /// not re-announce ReadingIsValid or IsValid.
        /// </summary>
        public RegisterInstallationVM RegisterInstallation
        {
            get
            {
                return this.registerInstallation;
            }
            set
            {
                if (this.registerInstallation != value)
                {
                    OnPropertyChanging(() => this.RegisterInstallation);
                    this.registerInstallation = value;
                    OnPropertyChanged(() => this.RegisterInstallation);
                }
            }
        }

        /// <summary>
        /// Overall validation for the ViewModel that we will use in 
        /// our save logic (if it fails, we will highlight a message).  We
        /// also use for view.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!this.IsDataAnnotationValidationEnabled)
                {
                    return true;
                }

                // Disabled validation accepts anything; otherwise both the base checks and the
                // digit check must hold, and ReadingIsValid is skipped when the base check fails.
                return (base.IsValid && this.ReadingIsValid);
            }
        }

        public override RegisterRead ToModel()
        {
            var model = base.ToModel();

            // Convert.ToDecimal parses with the current culture like the TryParse in
            // ReadingIsValid, so text that passed that check converts to the same value.
            model.Reading = Convert.ToDecimal(this.ReadingString);

            return model;
        }

        /// <summary>
        /// Creates an instance of our ViewModel to wrap our Model.
        /// </summary>
        /// <param name="model">The model to wrap.</param>
        /// <returns>The new view model.</returns>
        public static new RegisterReadVM FromModel(RegisterRead model)
        {
            // The base overload builds the view model; the decimal Reading is then written back as
            // text, and change tracking is cleared so that assignment does not count as a change.
            var viewModel = FromModel(model, true);
            viewModel.ReadingString = model.Reading.ToString();

            viewModel.ResetHasChanges();

            return viewModel;
        }
    }
}
