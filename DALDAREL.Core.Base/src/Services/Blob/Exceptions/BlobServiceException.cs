/*
 * General blob-service exception and base of the read and write variants. AbstractBlob wraps any
 * failure inside an upload or update loop as GeneralError, with the original as inner exception.
 * Public constructors turn the enum member name into the identifier given to FrameworkException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DALDAREL.Core.Base.Services.Blob.Exceptions
{
    /// <summary>
    /// General exception of the blob service
    /// </summary>
    [Serializable()]
    public class BlobServiceException : FrameworkException
    {
        /// <summary>
        /// Member names double as identifiers, so renaming one changes the id carried by every
        /// exception raised with it.
        /// </summary>
        public enum ExceptionType
            {
                [EnumValueDescription("A general BlobService error occurred.")]
                GeneralError,
                [EnumValueDescription("The given temp blobId is not valid")]
                NoPhysicalBlobIdFound,
                [EnumValueDescription("Blob has allready been opend for read / write operations.")]
                BlobAlreadyOpendForRead,
                [EnumValueDescription("Blob is currently updating.")]
                BlobIsCurrentlyUpating
        }

        public BlobServiceException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public BlobServiceException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public BlobServiceException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public BlobServiceException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        public BlobServiceException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) { }
        /// <summary>
        /// Protected entry used by BlobServiceReadException and BlobServiceWriteException, which
        /// pass the names of their own enum members here.
        /// </summary>
        protected BlobServiceException(string exceptionId, Dictionary<string, string> properties, Exception innerException) : base(exceptionId, properties, innerException) { }


    }
}
