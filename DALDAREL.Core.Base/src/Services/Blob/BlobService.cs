/*
 * Client-side facade for the blob service. Each IBlobService method packs its parameters into
 * typed Argument objects, passes them with the operation name to the inherited ExecuteMethod, and
 * casts the result to the interface's return type. The parameterless constructor targets the
 * identification built from BlobServiceWrapper's full type name with a null second part. The other
 * constructor lets the caller supply the identification. No state is kept here, so callers must
 * follow the Begin, transfer, End order that BlobServiceImp relies on.
 */
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.ServiceApi.Facade;
using DALDAREL.Core.Base.Services.Blob;
using DALDAREL.Core.Base.Services.Blob.BlobTypes;

namespace DALDAREL.Core.Base.Services.Blob
{
    public class BlobService : AbstractServiceFacade, IBlobService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BlobService"/> class.
        /// </summary>
        /// <remarks>
        /// Defines that the service should be executed on the local tree
        /// </remarks>
        public BlobService()
            : base(new ServiceIdentification(typeof(BlobServiceWrapper).FullName, null))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BlobService"/> class.
        /// </summary>
        /// <param name="serviceId">The service id.</param>
        public BlobService(ServiceIdentification serviceId)
            : base(serviceId)
        {
        }

        #region IBlobService Members

        public BlobID BeginUpload(string userSuffix)
        {
            // The argument type is given explicitly, so a null suffix still travels as a string
            // argument.
            return (BlobID)ExecuteMethod("BeginUpload", new Argument(typeof(string), userSuffix));
        }

        public BlobID BeginUpdate(BlobID updatedBlob)
        {
            return (BlobID)ExecuteMethod("BeginUpdate", new Argument(typeof(BlobID), updatedBlob));
        }

        public void Upload(byte[] data, BlobID tempBlobId)
        {
            // Arguments follow the interface order: the data chunk first, then the temp id
            // returned by BeginUpload or BeginUpdate.
            ExecuteMethod("Upload", new Argument(typeof(byte[]), data), new Argument(typeof(BlobID), tempBlobId));
        }

        public BlobID UploadAll(byte[] data, string userSuffix)
        {
            return (BlobID)ExecuteMethod("UploadAll", new Argument(typeof(byte[]), data), new Argument(typeof(string), userSuffix));
        }

        public BlobID EndUpload(BlobID tempBlobId, bool uploadCanceled)
        {
            return (BlobID)ExecuteMethod("EndUpload", new Argument(typeof(BlobID), tempBlobId), new Argument(typeof(bool), uploadCanceled));
        }

        public void EndUpdate(BlobID tempBlobId, bool updateCanceled)
        {
            ExecuteMethod("EndUpdate", new Argument(typeof(BlobID), tempBlobId), new Argument(typeof(bool), updateCanceled));
        }

        public long BeginRead(BlobID blobId)
        {
            // The returned object is unboxed to long, the blob length the caller uses to plan its
            // ReadBlob calls.
            return (long)ExecuteMethod("BeginRead", new Argument(typeof(BlobID), blobId));
        }

        public byte[] ReadBlob(BlobID blobId, int position, int count)
        {
            return (byte[])ExecuteMethod("ReadBlob", new Argument(typeof(BlobID), blobId), new Argument(typeof(int), position), new Argument(typeof(int), count));
        }

        public void EndRead(BlobID blobId)
        {
            ExecuteMethod("EndRead", new Argument(typeof(BlobID), blobId));
        }

        public byte[] ReadBlob(BlobID blobId)
        {
            // Uses the same operation name as the paged overload; only the one-element argument
            // list distinguishes the two.
            return (byte[]) ExecuteMethod("ReadBlob", new Argument(typeof (BlobID), blobId));
        }

        public void DeleteBlob(BlobID blobId)
        {
            ExecuteMethod("DeleteBlob", new Argument(typeof(BlobID), blobId));
        }
        #endregion
    }
}
