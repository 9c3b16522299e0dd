using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.Blob.BlobTypes;

namespace DALDAREL.Core.Base.Services.Blob
{
    /// <summary>
    /// Wrapper class for the <see cref="BlobServiceImp"/> 
    /// </summary>
    /// <remarks>
    /// This is a service class and therefore needs to be instanciable
    /// </remarks>
    public class BlobServiceWrapper : AbstractServiceWrapper<BlobServiceImp>, IBlobService
    {
        /// <summary>
        /// Begins the upload.
        /// </summary>
        /// <returns></returns>
        public BlobID BeginUpload(string userSuffix)
        {
            return Imp.BeginUpload(userSuffix);
        }

        /// <summary>
        /// Begins the update.
        /// </summary>
        /// <param name="updatedBlob">The updated BLOB.</param>
        /// <returns></returns>
        public BlobID BeginUpdate(BlobID updatedBlob)
        {
            return Imp.BeginUpdate(updatedBlob);
        }

        /// <summary>
        /// Uploads the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="tempBlobId">The temp BLOB id.</param>
        public void Upload(byte[] data, BlobID tempBlobId)
        {
            Imp.Upload(data, tempBlobId);
        }

        public BlobID UploadAll(byte[] data, string userSuffix)
        {
            return Imp.UploadAll(data,userSuffix);
        }

        /// <summary>
        /// Ends the upload.
        /// </summary>
        /// <param name="tempBlobId">The temp BLOB id.</param>
        /// <param name="uploadCanceled">if set to <c>true</c> [upload canceled].</param>
        /// <returns></returns>
        public BlobID EndUpload(BlobID tempBlobId, bool uploadCanceled)
        {
            return Imp.EndUpload(tempBlobId, uploadCanceled);
        }

        /// <summary>
        /// Ends the update.
        /// </summary>
        /// <param name="tempBlobId">The temp BLOB id.</param>
        /// <param name="updateCanceled">if set to <c>true</c> [update canceled].</param>
        /// <returns></returns>
        public void EndUpdate(BlobID tempBlobId, bool updateCanceled)
        {
            Imp.EndUpdate(tempBlobId, updateCanceled);
        }

        /// <summary>
        /// Reads the specified BLOB id.
        /// </summary>
        /// <param name="blobId">The BLOB id.</param>
        /// <returns></returns>
        public long BeginRead(BlobID blobId)
        {
            return Imp.BeginRead(blobId);
        }

        public byte[] ReadBlob(BlobID blobId, int position, int count)
        {
            return Imp.ReadBlob(blobId, position, count);
        }

        /// <summary>
        /// Ends the read.
        /// </summary>
        /// <param name="blobId">The blob id.</param>
        public void EndRead(BlobID blobId)
        {
            Imp.EndRead(blobId);
        }



        /// <summary>
        /// Reads the BLOB.
        /// </summary>
        /// <param name="blobId">The BLOB id.</param>
        /// <returns></returns>
        public byte[] ReadBlob(BlobID blobId)
        {
            return Imp.ReadBlob(blobId);
        }

        public void DeleteBlob(BlobID blobId)
        {
            Imp.DeleteBlob(blobId);
        }
    }
}
