/*
 * Holds the settings for generating serial numbers and builds preview strings from them. The
 * settings are a decimal start value, a prefix, a suffix and a minimum width, plus an item type
 * and a flag. The setters that change generated output also raise a change for SampleSequence, so
 * a bound preview refreshes. GenerateSequence makes consecutive numbers, zero-padded and wrapped
 * in the prefix and suffix. SampleSequence joins six values from the start value with six values
 * near a power of ten further up.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class SerialNumberSequenceDefinitionViewModel : ViewModelBase
    {
        decimal firstValue;
        string prefix;
        string suffix;
        int minWidth;
        string itemType;
        bool allowSequence;

        [NordabexStringLength(1, 25, ClientExceptionName.StringLengthIncorrect, "First Serial Number", "1", "25")]
        public string FirstValue
        {
            get
            {
                return firstValue.ToString();
            }
            set
            {
                decimal decVal;
                // Text that does not parse as a decimal is ignored: the old value stays and no
                // notification fires. Parsing and the getter's ToString both follow the current
                // culture, so "007" is stored as 7 and read back as "7".
                if (decimal.TryParse(value, out decVal))
                {
                    // Negative values are rejected with an exception rather than stored.
                    if (decVal < 0)
                        throw new ArgumentException("Must be positive", "value");

                    if (firstValue != decVal)
                    {
                        this.OnPropertyChanging(() => FirstValue);
                        firstValue = decVal;
                        this.OnPropertyChanged(() => FirstValue);
                        this.OnPropertyChanged(() => SampleSequence);
                    }
                }
            }
        }

        public string Prefix
        {
            get
            {
                return prefix;
            }
            set
            {
                if (prefix != value)
                {
                    this.OnPropertyChanging(() => Prefix);
                    prefix = value;
                    this.OnPropertyChanged(() => Prefix);
                    this.OnPropertyChanged(() => SampleSequence);
                }
            }
        }

        public string Suffix
        {
            get
            {
                return suffix;
            }
            set
            {
                if (suffix != value)
                {
                    this.OnPropertyChanging(() => Suffix);
                    suffix = value;
                    this.OnPropertyChanged(() => Suffix);
                    this.OnPropertyChanged(() => SampleSequence);
                }
            }
        }

        [NordabexRange(0, 25, ClientExceptionName.CreateNumberSequenceOutsideOfRange, "Minimum Width", "0", "25")]
        public int MinWidth
        {
            get
            {
                return minWidth;
            }
            set
            {
                if (minWidth != value)
                {
                    this.OnPropertyChanging(() => MinWidth);
                    minWidth = value;
                    this.OnPropertyChanged(() => MinWidth);
                    this.OnPropertyChanged(() => SampleSequence);
                }
            }
        }

        public string ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                if (itemType != value)
                {
                    this.OnPropertyChanging(() => ItemType);
                    itemType = value;
                    this.OnPropertyChanged(() => ItemType);
                }
            }
        }

        public bool AllowSequence
        {
            get
            {
                return allowSequence;
            }
            set
            {
                if (allowSequence != value)
                {
                    this.OnPropertyChanging(() => AllowSequence);
                    allowSequence = value;
                    this.OnPropertyChanged(() => AllowSequence);
                }
            }
        }


        public IEnumerable<string> SampleSequence
        {
            get
            {
                var smallest = GenerateSequence(6);
                smallest.Add("...");

                // With a start of 7, log10(8) is 0.9, which floors to 0, so maxValue is 10^2 - 3 =
                // 97 and the preview runs from 97 to 102. With 123, the floor is 2, which gives
                // 9997 to 10002. The large sample always crosses into a width two digits longer
                // than the start value.
                var numDigits = (long)Math.Floor(Math.Log10((double)firstValue + 1));
                var maxValue = (decimal)Math.Pow(10, numDigits + 2) - 3;
                var largest = GenerateSequence(6, maxValue);
                largest.Add("...");

                return smallest.Concat(largest);
            }
        }

        /// <summary>
        /// This public overload starts from the stored first value. SampleSequence also calls the
        /// private overload with a computed start.
        /// </summary>
        public IList<string> GenerateSequence(int count)
        {
            return GenerateSequence(count, firstValue);
        }

        IList<string> GenerateSequence(int count, decimal startValue)
        {
            var list = new List<string>();
            // The loop runs count times from startValue: count 6 and start 97 give 97 through 102.
            // With MinWidth 4, prefix "A" and suffix "X", 97 becomes "A0097X". PadLeft never
            // truncates, so longer numbers keep every digit, and a null prefix or suffix adds
            // nothing. PadLeft throws on a negative width; the setter accepts any int, and the
            // 0–25 range comes only from the attribute.
            for (var i = startValue; i < startValue + count; i++)
            {
                var str = i.ToString().PadLeft(MinWidth, '0');
                str = Prefix + str + Suffix;
                list.Add(str);
            }
            return list;
        }
    }
}
