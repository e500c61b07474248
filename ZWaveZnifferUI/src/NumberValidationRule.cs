/*
 * Validates bound text as an integer between MinValue and MaxValue, with both bounds inclusive and
 * both 0 unless set.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace ZWaveZnifferUI
{
    public class NumberValidationRule : ValidationRule
    {
        private int minValue;
        private int maxValue;

        public int MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int number;
            // A non-string value throws on the cast; null text fails parsing and gives "Not a
            // number."
            if (!int.TryParse((string)value, out number))
            {
                return new ValidationResult(false, "Not a number.");
            }
            // Example: with MinValue 1 and MaxValue 100, "0" fails with "Value must be between 1
            // and 100."
            if (number < minValue || number > maxValue)
            {
                string message = String.Format("Value must be between {0} and {1}.", minValue, maxValue);
                return new ValidationResult(false, message);
            }
            return new ValidationResult(true, null);
        }
    }
}
