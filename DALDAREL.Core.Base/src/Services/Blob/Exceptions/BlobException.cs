/*
 * Exception for blob objects, identified by one ExceptionType member whose name becomes the
 * identifier passed to FrameworkException. AbstractBlob throws NoBlobID when an update, a download
 * or a local-path lookup runs before a blob id exists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DALDAREL.Core.Base.Services.Blob.Exceptions
{
    /// <summary>
    /// Exception for blob objects
    /// </summary>
    [Serializable()]
    public class BlobException : FrameworkException
    {
        public enum ExceptionType
            {
                [EnumValueDescription("Blob could not be serialized.")]
                BlobCouldNotBeSerialized, 
                [EnumValueDescription("BlobID has not been set.")]
                NoBlobID, 
                [EnumValueDescription("Blob could not be deserialized.")]
                BlobCouldNotBeDeserialized
        }

        /// <summary>
        /// Needed so the [Serializable] exception can be rebuilt from serialized data.
        /// </summary>
        public BlobException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public BlobException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public BlobException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public BlobException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        public BlobException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) { }
        /// <summary>
        /// Protected so a derived exception can pass its own identifier string instead of a member
        /// of this ExceptionType.
        /// </summary>
        protected BlobException(string exceptionId, Dictionary<string, string> properties, Exception innerException) : base(exceptionId, properties, innerException) { }
    }
}
