using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Transport object for the actual override values of global variables.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class GlobalVariableValueRTO
    {
        /// <summary>
        /// Gets or sets the unique identifier of this global variable.
        /// </summary>
        [ProtoMember(1)]
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the unique key of this global variable.
        /// </summary>
        [ProtoMember(2)]
        public string Key { get; set; }
        /// <summary>
        /// Gets or sets the presentation name of this global variable.
        /// </summary>
        [ProtoMember(3)]
        public string DisplayName { get; set; }
        /// <summary>
        /// Gets or sets the value of this global variable.
        /// </summary>
        [ProtoMember(4)]
        public string Value { get; set; }
        /// <summary>
        /// Gets or sets the unit included in this global variable.
        /// </summary>
        [ProtoMember(5)]
        public string Unit { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this global variable is visible.
        /// </summary>
        [ProtoMember(6)]
        public Boolean IsVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this global variable is editable.
        /// </summary>
        [ProtoMember(7)]
        public Boolean IsEditable { get; set; }
        /// <summary>
        /// Gets or sets all values from which this global variable's list of possible values is derived from.
        /// </summary>
        [ProtoMember(8)]
        public string SourceValuesString { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this variable is covered by product parameters.
        /// true if variable is overriden by a product parameter of the same key.
        /// </summary>
        [ProtoMember(9)]
        public Boolean IsCoveredByProduct { get; set; }

        /// <summary>
        /// Gets the original list of possible values for this global variable.
        /// </summary>
        /// <returns> the list of non-empty values.</returns>
        public List<string> GetSourceValuesAsList()
        {
            // A null string gives an empty list instead of throwing.
            if (SourceValuesString == null) return new List<string>();
            List<string> result = new List<string>();
            // Values are separated by ';'; empty pieces from leading, trailing or doubled
            // separators are dropped, so "a;;b;" gives ["a", "b"]. Duplicates are kept.
            string[] values = SourceValuesString.Split(';');
            foreach (string value in values)
                if (value != "")
                    result.Add(value);
            return result;
        }

        /// <summary>
        /// Gets the key, value and the unit of the current global variable in a string.
        /// </summary>
        /// <returns>A concatenated string of <see cref="Key"/>, <see cref="Value"/> and <see cref="Unit"/>.</returns>
        public override string ToString()
        {
            // Null members concatenate as empty text, so Key "Vbat" with Value "13.5" and Unit "V"
            // gives "Vbat = 13.5 [V]", and a missing unit gives "[]".
            return Key + " = " + Value + " [" + Unit + "]";
        }
    }
}
