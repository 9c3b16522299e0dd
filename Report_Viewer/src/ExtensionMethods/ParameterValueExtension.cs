/*
 * Converts a numeric parameter to display text according to its usage, and parses such text back
 * into a number and a usage. The keywords TBD and N.A., empty text and a percent sign decide the
 * usage; plain numbers keep Value.
 */
using System.Globalization;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    public static class ParameterValueExtension
    {
        public static string GetValue (this double value, ParameterValueUsage valueUsage)
        {
            string textResult = string.Empty;
            switch (valueUsage)
            {
                case ParameterValueUsage.Value:
                    // Value text is invariant-culture, so 2.5 gives "2.5". Percent uses string
                    // concatenation, which formats with the current culture, so 2.5 gives "2.5%"
                    // or "2,5%" depending on it.
                    textResult = value.ToString(CultureInfo.InvariantCulture);
                    break;
                case ParameterValueUsage.TBD:
                    textResult = "TBD";
                    break;
                case ParameterValueUsage.Percent:
                    textResult = value + "%";
                    break;
                case ParameterValueUsage.NA:
                    textResult = "N.A.";
                    break;
                case ParameterValueUsage.Empty:
                    textResult = "";
                    break;
            }
            // Any usage not listed leaves the empty string.
            return textResult;
        }

        /// <summary>
        /// Parses text back into a value and usage; text that does not parse gives 0 and Empty.
        /// </summary>
        public static void SetParameterValue(this string value, out double parameterValue, out ParameterValueUsage usage)
        {
            // Parsing uses the current culture. Keyword text such as "TBD" skips this branch and
            // ends in the else with usage TBD and 0 from the failed parse. "12%" also skips it,
            // parses as 12 below and keeps Percent.
            if (!double.TryParse(value, out parameterValue) && GetParameterUsageEnum(value) == ParameterValueUsage.Value)
            {
                parameterValue = 0d;
                usage = ParameterValueUsage.Empty;
            }
            else if (GetParameterUsageEnum(value) == ParameterValueUsage.Percent && !double.TryParse(value.Replace("%", ""), out parameterValue))
            {
                parameterValue = 0d;
                usage = ParameterValueUsage.Empty;
            }
            else
            {
                usage = GetParameterUsageEnum(value);
            }
        }
        private static ParameterValueUsage GetParameterUsageEnum(string value)
        {
            // Exact keyword checks come first. IsNullOrEmpty guards the Contains call against
            // null, so null reads as Empty.
            if (value == "N.A.")
            {
                return ParameterValueUsage.NA;
            }
            if (value == "TBD")
            {
                return ParameterValueUsage.TBD;
            }
            if (string.IsNullOrEmpty(value))
            {
                return ParameterValueUsage.Empty;
            }
            if (value.Contains("%"))
            {
                return ParameterValueUsage.Percent;
            }
            return ParameterValueUsage.Value;
        }
    }
}
