using System.Globalization;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    public static class ParameterValueExtension
    {
        /// <summary>
        /// Formats a value according to its usage. Only Float and Percentage show the number
        /// itself; Float uses the invariant culture.
        /// </summary>
        public static string GetValue (this double value, ParameterValueUsage valueUsage)
        {
            string textResult = string.Empty;
            switch (valueUsage)
            {
                case ParameterValueUsage.Float:
                    textResult = value.ToString(CultureInfo.InvariantCulture);
                    break;
                case ParameterValueUsage.Double:
                    textResult = "TBD";
                    break;
                case ParameterValueUsage.Percentage:
                    // The number is formatted with the current culture, so the decimal separator
                    // can differ from the Float case.
                    textResult = value + "%";
                    break;
                case ParameterValueUsage.NotAvailable:
                    textResult = "N.A.";
                    break;
                case ParameterValueUsage.None:
                    textResult = "";
                    break;
            }
            return textResult;
        }

        /// <summary>
        /// Parses text back into a value and usage. The final line always sets usage from the text
        /// alone, so the None assignments above are overwritten.
        /// </summary>
        public static void SetParameterValue(this string value, out double parameterValue, out ParameterValueUsage usage)
        {
            // The parse uses the current culture, unlike the invariant output of GetValue for
            // Float.
            if (!double.TryParse(value, out parameterValue) && GetParameterUsageEnum(value) == ParameterValueUsage.Float)
            {
                parameterValue = 0d;
                usage = ParameterValueUsage.None;
            }
            else if (GetParameterUsageEnum(value) == ParameterValueUsage.Percentage && !double.TryParse(value.Replace("%", ""), out parameterValue))
            {
                parameterValue = 0d;
                usage = ParameterValueUsage.None;
            }
            usage = GetParameterUsageEnum(value);
        }
        /// <summary>
        /// Order matters: the exact "N.A." and "TBD" markers are checked first, and any other
        /// non-empty text without "%" counts as Float even when it is not numeric.
        /// </summary>
        private static ParameterValueUsage GetParameterUsageEnum(string value)
        {
            if (value == "N.A.")
            {
                return ParameterValueUsage.NotAvailable;
            }
            if (value == "TBD")
            {
                return ParameterValueUsage.Double;
            }
            if (string.IsNullOrEmpty(value))
            {
                return ParameterValueUsage.None;
            }
            if (value.Contains("%"))
            {
                return ParameterValueUsage.Percentage;
            }
            return ParameterValueUsage.Float;
        }
    }
}
