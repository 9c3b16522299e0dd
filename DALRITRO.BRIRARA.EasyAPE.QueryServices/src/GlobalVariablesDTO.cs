/*
 * Holds a keyed set of global variable values, each kept as text with a unit, display name, flags
 * and a semicolon-separated source list. Every typed read and SetValue goes through the private
 * Get, which matches the key exactly and throws a CalculationException of type
 * GlobalVariableDoesNotExist when nothing matches. Numbers are parsed with the invariant culture,
 * so stored values must use a period as decimal separator. AddValue is where key uniqueness is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Exceptions;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class GlobalVariablesDTO
    {
        public GlobalVariablesDTO()
        {
            GlobalVariableValues = new List<GlobalVariableValueDTO>();
        }

        public GlobalVariablesDTO(IList<GlobalVariableValueDTO> globalVariableValues)
        {
            // Keeps the given list itself, so later changes to it show here, and skips the
            // duplicate check that AddValue makes.
            GlobalVariableValues = globalVariableValues;
        }

        public IList<GlobalVariableValueDTO> GlobalVariableValues { get; private set; }

        public double GetDouble(String key)
        {
            // An empty or non-numeric Value throws FormatException.
            return Double.Parse(Get(key).Value, CultureInfo.InvariantCulture);
        }

        public PhysicalQuantity GetPhysicalQuantity(String key)
        {
            var globalVariableValueDto = Get(key);
            // The Unit text is passed on as stored; nothing is converted.
            return new PhysicalQuantity(Double.Parse(globalVariableValueDto.Value, CultureInfo.InvariantCulture), globalVariableValueDto.Unit);
        }

        public String GetString(String key)
        {
            return Get(key).Value;
        }

        public List<String> GetSourceValue(String key)
        {
            return Get(key).GetSourceValuesAsList();
        }

        public void SetValue(String key, String value)
        {
            // Changes the stored entry's text, so every later read of this key sees it.
            Get(key).Value = value;
        }

        /// <summary>
        /// Keys must stay unique; a second value with the same Key is refused with GlobalVariableAlreadyExists instead
        /// of being added.
        /// </summary>
        public void AddValue(GlobalVariableValueDTO globalVariableValue)
        {
            if (GlobalVariableValues.Any(x => x.Key == globalVariableValue.Key))
                throw new CalculationException(CalculationException.ExceptionType.GlobalVariableAlreadyExists, new Dictionary<string, string> {{"key", globalVariableValue.Key}});

            GlobalVariableValues.Add(globalVariableValue);
        }

        private GlobalVariableValueDTO Get(String key)
        {
            // Matching is case-sensitive; SingleOrDefault also throws InvalidOperationException if
            // two entries share the key.
            var globalVariableValueDTO = GlobalVariableValues.SingleOrDefault(x => x.Key == key);
            if (globalVariableValueDTO == null)
            {
                throw new CalculationException(CalculationException.ExceptionType.GlobalVariableDoesNotExist, new Dictionary<string, string> {{"key", key}});
            }
            return globalVariableValueDTO;
        }
    }

 
    [Serializable]
    public class GlobalVariableValueDTO
    {
        /// <summary>
        /// Id stays null and IsCoveredByProduct false; new values are visible but not editable.
        /// </summary>
        public GlobalVariableValueDTO()
            : this(String.Empty, String.Empty, String.Empty, string.Empty, string.Empty, true, false)
        {

        }

        public GlobalVariableValueDTO(String key, String displayName, String value, String unit, string sourceValuesString, bool isVisible, bool isEditable)
        {
            DisplayName = displayName;
            Key = key;
            Value = value;
            Unit = unit;
            SourceValuesString = sourceValuesString;
            IsVisible = isVisible;
            IsEditable = isEditable;
        }

        public string Id { get; set; }
        public string Key { get; set; }
        public string DisplayName { get; set; }
        public string Value { get; set; }
        public string Unit { get; set; }
        public bool IsVisible { get; set; }
        public bool IsEditable { get; set; }
        public String SourceValuesString { get; set; }
        public bool IsCoveredByProduct { get; set; }

        /// <summary>
        /// Splits on ';' and drops empty pieces without trimming, so "a;;b;" gives a and b, and a
        /// null or empty string gives an empty list.
        /// </summary>
        public List<String> GetSourceValuesAsList()
        {
            if (SourceValuesString == null)
                return new List<string>();

            var output = new List<String>();

            foreach (var sourceValue in SourceValuesString.Split(';'))
            {
                if (sourceValue != "")
                {
                    output.Add(sourceValue);
                }
            }

            return output;
        }

        public override String ToString()
        {
            // Prints Key = Value [Unit], e.g. "U = 12 [V]"; an empty Unit still shows "[]".
            return Key + " = " + Value + " [" + Unit + "]";
        }
    }
}
