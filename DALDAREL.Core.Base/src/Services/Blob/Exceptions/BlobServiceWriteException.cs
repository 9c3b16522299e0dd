/*
 * Write-specific blob-service exception: its nested ExceptionType hides the one in
 * BlobServiceException. Each enum-based constructor ends in the four-argument form, which hands
 * the member name to the base's protected string constructor.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace DALDAREL.Core.Base.Services.Blob.Exceptions
{
    /// <summary>
    /// Exception for blob write operations
    /// </summary>
    [Serializable()]
    public class BlobServiceWriteException : BlobServiceException
    {
        public enum ExceptionType
            {
                [EnumValueDescription("A general BlobService error occurred.")]
                GeneralError,
                /// <summary>
                /// BlobNotFound is also a member name in the read exception, so the identifier
                /// string is the same for both; the class distinguishes a write failure from a read
                /// one.
                /// </summary>
                [EnumValueDescription("Blob could not be written, because the blob file could not be found for the given id")]
                BlobNotFound,
                [EnumValueDescription("The blob stream could not be opend")]
                SteamCouldNotBeOpend,
                [EnumValueDescription("The given data could not be written to the blobstore")]
                DataCouldNotBeWritten,
                [EnumValueDescription("The blob stream could not be closed")]
                SteamCouldNotBeClosed
        }

        /// <summary>
        /// Lets the [Serializable] exception be restored from serialized data through the base
        /// constructor chain.
        /// </summary>
        public BlobServiceWriteException(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public BlobServiceWriteException(ExceptionType exceptionType) : this(exceptionType, null, null) { }
        public BlobServiceWriteException(ExceptionType exceptionType, Dictionary<string, string> properties) : this(exceptionType, properties, null) { }
        public BlobServiceWriteException(ExceptionType exceptionType, Exception innerException) : this(exceptionType, null, innerException) { }
        public BlobServiceWriteException(ExceptionType exceptionType, Dictionary<string, string> properties, Exception innerException) : base(exceptionType.ToString(), properties, innerException) { }
  
    }
}
