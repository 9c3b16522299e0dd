/*
 * Exception raised by TransactionProvider, deriving from FrameworkException; its constructors
 * forward the ExceptionType name as the exception id, with optional properties and inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DALDAREL.Core.Base.ContextProvider
{
    #region class TransactionProviderException

    [Serializable]
    public class TransactionProviderException : FrameworkException
    {
        #region class TransactionProviderException ENUMS

        public enum ExceptionType
        {
            [EnumValueDescription("A general TransactionProvider error occurred.")]
            GeneralError,
            /// <summary>
            /// Thrown by Attach for a modify operation when Mode is SUB, no transaction is open and
            /// ParentProvider is null.
            /// </summary>
            [EnumValueDescription("TransactionProvider can run in SUB mode without a given parent provider")]
            NoParentProviderSet,
        }

        #endregion

        #region Constructors

        public TransactionProviderException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        public TransactionProviderException(ExceptionType exceptionType)
            : this(exceptionType, null, null) { }
        public TransactionProviderException(ExceptionType exceptionType,
                                Dictionary<string, string> properties)
            : this(exceptionType, properties, null) { }
        public TransactionProviderException(ExceptionType exceptionType, Exception innerException)
            : this(exceptionType, null, innerException) { }
        /// <summary>
        /// All other public constructors end here, passing null for whatever they omit.
        /// </summary>
        public TransactionProviderException(ExceptionType exceptionType,
                                Dictionary<string, string> properties,
                                Exception innerException)
            : base(exceptionType.ToString(), properties, innerException) { }

        #endregion
    }
    #endregion
}
