using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;

namespace DALDAREL.Core.Base
{
    /// <summary>
    /// Takes a (enum-based) type that describes possible exception types.
    /// This extends the framework exception by not needing special exception implementations for individual
    /// types of cases, but by using a central factory for exceptions.
    /// </summary>
    /// <typeparam name="TExceptionType">The type enum type which is used to describe possible exception types.</typeparam>
    public class TypedFrameworkException<TExceptionType> : FrameworkException
    {
        #region Serialization

        public TypedFrameworkException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion

        #region (de)construction

        public TypedFrameworkException(TExceptionType exceptionType, string message = null, Exception innerException = null, Dictionary<string, string> properties = null)
            : base(message, properties ?? new Dictionary<string, string>(), innerException)
        {
            UsedExceptionType = exceptionType;
        }

        /// <summary>
        /// Adds a property to the current exception.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public TypedFrameworkException<TExceptionType> AddProperty(string key, string value)
        {
            // Add throws when the key already exists; the method returns this so calls can be
            // chained.
            properties.Add(key, value);
            return this;
        }

        #endregion

        public string PropertiesAsString { 
            get
            {
                if (properties == null)
                {
                    return string.Empty;
                }
                return string.Join(System.Environment.NewLine, properties.Select(x => x.Key + ": " + x.Value));
            }
        }
        
        public string GetPropertyAsString(string propertyKey)
        {
            if (properties == null)
            {
                return string.Empty;
            }
            // The indexer throws when the key is absent.
            return properties[propertyKey];
        }

        public TExceptionType UsedExceptionType { get; }

        public override string EType
        {
            get
            {
                // The report id uses the enum value's name instead of the message.
                return UsedExceptionType.ToString();
            }
        }

        public override string Message
        {
            get
            {
                // Example: message "Load", type NotFound and one property id=5 give "Load -
                // NotFound (id: 5)".
                return base.Message + " - " + UsedExceptionType + " (" + PropertiesAsString + ")";
            }
        }

        public override string GetCompleteErrorText()
        {
            // ToString already includes the Message above, the inner exception and the stack
            // trace.
            return ToString();
        }
    }
}
