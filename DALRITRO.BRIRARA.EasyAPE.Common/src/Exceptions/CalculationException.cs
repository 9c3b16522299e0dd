/*
 * Defines a serializable calculation error built on the framework base exception, which receives
 * the name of an ExceptionType member, optional string properties and an inner exception. The
 * three shorter constructors chain into the four-argument one, which also records the member in
 * UsedExceptionType. PropertiesAsString renders the base class's properties collection as one
 * "key: value" line per entry. Each ExceptionType member carries a description template whose
 * $[name] placeholders are named again as further attribute arguments.
 */
using DALDAREL.Core.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Exceptions {
    [Serializable]
    public class CalculationException : FrameworkException {
        public string PropertiesAsString {
            get {
                // Gives an empty string rather than null when there are no properties, so the
                // result can be concatenated or logged directly.
                if (this.properties == null) return string.Empty;
                // For entries key=a and number=3 the result is "key: a", a newline, then "number:
                // 3", in the collection's enumeration order.
                return string.Join(Environment.NewLine, this.properties.Select(x => x.Key + ": " + x.Value));
            }
        }

        /// <summary>
        /// Deserialization constructor required for a [Serializable] exception; it only forwards to
        /// the base.
        /// </summary>
        public CalculationException(SerializationInfo info, StreamingContext context) : base(info, context) {

        }

        /// <summary>
        /// Convenience overloads that pass null to the full constructor for each argument they
        /// omit.
        /// </summary>
        public CalculationException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public CalculationException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public CalculationException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        /// <summary>
        /// The member's name, such as "GlobalVariableDoesNotExist", is the string passed to the
        /// base, not the description text.
        /// </summary>
        public CalculationException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) {
            this.UsedExceptionType = exceptionType;
        }

        /// <summary>
        /// Lets callers branch on the enum member itself instead of on the string given to the
        /// base.
        /// </summary>
        public ExceptionType UsedExceptionType { get; }

        /// <summary>
        /// Members with IsSystemException = false are the two cases about a missing preset or mode;
        /// all others use the attribute's default.
        /// </summary>
        public enum ExceptionType {
            [EnumValueDescription("A general error occurred.")]
            GeneralError,
            [EnumValueDescription("No CalculationPreset available.", IsSystemException = false)]
            NoCalculationPresetAvailable,
            [EnumValueDescription("No CalculationMode available.", IsSystemException = false)]
            NoCalculationModeAvailable,
            /// <summary>
            /// Its template names the placeholder key, so the matching property entry is expected
            /// under "key".
            /// </summary>
            [EnumValueDescription("The global variable with the key '$[key]' already exists.", "key")]
            GlobalVariableAlreadyExists,
            [EnumValueDescription("The global variable with the key '$[key]' does not exist.", "key")]
            GlobalVariableDoesNotExist,
            [EnumValueDescription("Channel with number $[number] does not exist.", "number")]
            ChannelNumberDoesNotExist,
            [EnumValueDescription("The product '$[productName]' has no product parameter '$[parameterName]'.", "productName", "parameterName")]
            ProductHasNoParameter,
            [EnumValueDescription("The product '$[productName]' has at channel number $[channelNumber] no channel parameter '$[parameterName]'.", "productName", "channelNumber", "parameterName")]
            ChannelHasNoParameter,
            /// <summary>
            /// Two placeholders: the name that was requested and a list of the existing names.
            /// </summary>
            [EnumValueDescription("A result group with the name '$[resultGroupName]' does not exist. Existing names: $[resultGroupNames]", "resultGroupName", "resultGroupNames")]
            ResultGroupDoesNotExist,
            [EnumValueDescription("A result with the name '$[resultName]' does not exist in result group '$[resultGroupName]'. Existing names: $[resultNames]", "resultName", "resultGroupName", "resultNames")]
            ResultDoesNotExistInResultGroup,
            [EnumValueDescription("Missing signing users. Calculation mode should have at least one signing user.")]
            MissingSigningUsersForCalculationMode
        }
    }
}
