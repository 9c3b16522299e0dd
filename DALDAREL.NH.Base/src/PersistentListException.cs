using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DALDAREL.Core.Base;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Exceptions that occur when working with persistent lists
    /// </summary>
    [Serializable]
    public class PersistentListException : NHibernateBaseException
    {
        /// <summary>
        /// Deserialization constructor; keep it so serialized instances can be rebuilt.
        /// </summary>
        public PersistentListException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The nested ExceptionType below hides the base class's enum, so unqualified ExceptionType
        /// in this class means PersistentListException.ExceptionType.
        /// </summary>
        public PersistentListException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public PersistentListException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public PersistentListException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        /// <summary>
        /// Goes through the protected string-id base constructor, because the base's public
        /// constructors accept only the base enum.
        /// </summary>
        public PersistentListException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) :
            base(exceptionType.ToString(), properties, innerException) { }

        /// <summary>
        /// PersistentList exception types
        /// </summary>
        public enum ExceptionType
        {
            /// <summary>
            /// PersistentList is null
            /// </summary>
            [EnumValueDescription("PersistentList is null", new string[0], true)]
            PersistentListNull = 0,
            /// <summary>
            /// Argument is null
            /// </summary>
            [EnumValueDescription("Argument is null", new string[0], true)]
            ArgumentNull = 0,
            /// <summary>
            /// Argument has wrong type
            /// additional properties: persistentTypeName
            /// </summary>
            [EnumValueDescription("Argument has wrong type", new[] { "persistentTypeName" }, true)]
            ArgumentWrongType = 1,
        }
    }
}
