/*
 * Wraps the FileHelpers built-in boolean converter so that blank text reads as null and a null
 * value writes as an empty cell, which lets bool? columns round-trip.
 */
using System;
using System.Linq;
using FileHelpers;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Converters {
    public class NullableBooleanConverter : ConverterBase {
        private readonly ConverterBase _converterBase;

        public NullableBooleanConverter() {
            _converterBase = new FieldConverterAttribute(ConverterKind.Boolean).Converter;
        }

        public override object StringToField(string from) {
            // Whitespace-only input also becomes null instead of reaching the inner converter.
            return !string.IsNullOrWhiteSpace(from) ? _converterBase.StringToField(from) : null;
        }

        public override string FieldToString(object from) {
            return !string.IsNullOrWhiteSpace(from?.ToString()) ? _converterBase.FieldToString(from) : string.Empty;
        }
    }
}
