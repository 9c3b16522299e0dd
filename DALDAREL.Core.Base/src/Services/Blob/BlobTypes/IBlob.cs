namespace DALDAREL.Core.Base.Services.Blob.BlobTypes
{
    /// <summary>
    /// Information which is held in a blob of the blob service
    /// </summary>
    public interface IBlob
    {
        void Cancel();
        void UpdateBlob(string path);
        void UploadBlob();
        string DownloadBlob();
        void DeleteBlob();
        string LocalBlobPath { get; }
        bool Downloaded { get; }
        long Length { get; }
        BlobID ID { get; }
        string UserSuffix { get; }
    }
}
