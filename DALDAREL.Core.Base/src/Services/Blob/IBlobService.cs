using DALDAREL.Core.Base.Services.Blob.BlobTypes;

namespace DALDAREL.Core.Base.Services.Blob
{
    /// <summary>
    /// Interface that defines the behavior for a blob service.
    /// </summary>
    public interface IBlobService
    {
        #region Methods
        /// <summary>
        /// The Begin calls return a BlobID that the matching End call takes back.
        /// </summary>
        BlobID BeginUpload(string userSuffix);

        void Upload(byte[] data, BlobID tempBlobId);

        /// <summary>
        /// Single-call upload of a whole byte array.
        /// </summary>
        BlobID UploadAll(byte[] data, string userSuffix);

        /// <summary>
        /// The flag tells whether the upload was canceled.
        /// </summary>
        BlobID EndUpload(BlobID tempBlobId, bool uploadCanceled);

        long BeginRead(BlobID blobId);

        /// <summary>
        /// Reads a blob from a file in chunks.
        /// </summary>
        /// <param name="blobId">The blob to read from.</param>
        /// <param name="position">The first position in the blob to start reading at.</param>
        /// <param name="count">The number of bytes to actually read and return</param>
        /// <returns>The actually read bytes. If there were no more bytes to read, the resulting array will be empty.</returns>
        byte[] ReadBlob(BlobID blobId, int position, int count);

        /// <summary>
        /// Pairs with BeginRead.
        /// </summary>
        void EndRead(BlobID blobId);

        BlobID BeginUpdate(BlobID updatedBlob);

        /// <summary>
        /// The flag tells whether the update was canceled.
        /// </summary>
        void EndUpdate(BlobID tempBlobId, bool updateCanceled);

        /// <summary>
        /// Reads a blob at once into a byte-array
        /// </summary>
        /// <param name="blobId">The blobId that identifies the blob to read.</param>
        /// <returns>A byte-array containing the blob's data.</returns>
        byte[] ReadBlob(BlobID blobId);

        void DeleteBlob(BlobID blobId);
    #endregion
    }
}
