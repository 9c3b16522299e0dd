/*
 * Read-specific blob-service exception: its own nested ExceptionType hides the base class's enum,
 * and its constructors send that enum's member name to the protected string constructor of
 * BlobServiceException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DALDAREL.Core.Base.Services.Blob.Exceptions
{
    /// <summary>
    /// Exception for blob read operations
    /// </summary>
    [Serializable()]
    public class BlobServiceReadException : BlobServiceException
    {
        public enum ExceptionType
            {
                /// <summary>
                /// The name GeneralError also exists in the base enum, so both classes produce the
                /// identifier "GeneralError"; only the exception's class tells them apart.
                /// </summary>
                [EnumValueDescription("A general BlobService read error occurred.")]
                GeneralError,
                [EnumValueDescription("Blob could not be read, because the blob file for the given id could not be found")]
                BlobNotFound
        }

        public BlobServiceReadException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        /// <summary>
        /// ExceptionType here resolves to this class's nested enum, not the base one.
        /// </summary>
        public BlobServiceReadException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public BlobServiceReadException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public BlobServiceReadException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        public BlobServiceReadException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) { }
  
    }
}
