using System.IO;
using DALDAREL.Core.Base.Services.Blob.Exceptions;
using DALDAREL.Core.Base;
using System;

namespace DALDAREL.Core.Base.Services.Blob.BlobTypes
{
    /// <summary>
    /// Base class for blob object, which is all types of information, which should be hold in a blob in the DALDAREL.Core.Base.Services.Blob.BlobTypes container 
    /// </summary>
    [Serializable()]
    public abstract class AbstractBlob : IBlob
    {
        #region private methods and fields

        public enum Processing { None, Update, Upload, Download }

        /// <summary>
        /// Chunk size in bytes for every upload, update and download step.
        /// </summary>
        static int BYTE_COUNT = 1000000;
        /// <summary>
        /// Set by Cancel and checked once per chunk, so a transfer stops only after the current
        /// chunk finishes. It is cleared when each upload, update or download starts.
        /// </summary>
        private bool _processCanceled;
        private long _streamLength;


        /// <summary>
        /// The service is not serialized, so after deserialization it is null until CheckService
        /// creates a new one.
        /// </summary>
        [NonSerialized()]
        private BlobService _blobService;
        private BlobID _blobId;
        private string _blobUploadStreamPath;
        private string _blobUploadUserSuffix;

        #endregion

        #region constructors / destructors

        protected AbstractBlob() 
        {
            CheckService(); 
        }

        protected AbstractBlob(string path, string userSuffix, bool doUpload)
        {
            CheckService();
            _blobUploadStreamPath = path;
            _blobUploadUserSuffix = userSuffix;
            // With doUpload set, the upload runs inside the constructor, so any failure surfaces
            // from the constructor itself.
            if(doUpload)
                UploadBlob();
        }

        #endregion

        #region IBlob Members

        public delegate void ProgressInfoHandler(long steps, long curStep);

        /// <summary>
        /// Is fired on the upload or download of the blob, to inform the user about the current progress
        /// </summary>
        public event ProgressInfoHandler ProgressInfo;

        /// <summary>
        /// Is used to abort the upload or download of the blob
        /// </summary>
        public void Cancel()
        {
            _processCanceled = true;
        }

        /// <summary>
        /// Updates the blob with the given file content
        /// </summary>
        /// <param name="path">file name and path to upload</param>
        public void UpdateBlob(string path)
        {
            CheckService();
            if (_blobId == null)
                throw new BlobException(BlobException.ExceptionType.NoBlobID);

            _blobUploadStreamPath = path;
            _blobUploadUserSuffix = _blobId.UserSuffix;
            _processCanceled = false;

            // FileMode.Open throws if the file does not exist; that happens before the try block,
            // so it is not wrapped in BlobServiceException.
            using (var stream = new FileStream(_blobUploadStreamPath, FileMode.Open))
            {
                BinaryReader br = null;
                BlobID tmpID = null;
                try
                {
                    _streamLength = stream.Length;
                    br = new BinaryReader(stream);

                    tmpID = _blobService.BeginUpdate(_blobId);
                    long i = 0;

                    bool take = true;
                    do
                    {
                        if (ProgressInfo != null)
                            ProgressInfo(_streamLength/BYTE_COUNT, i);

                        byte[] content = br.ReadBytes(BYTE_COUNT);
                        _blobService.Upload(content, tmpID);
                        i++;
                        // A short chunk marks the end of the file. A file whose length is an exact
                        // multiple of 1,000,000 ends with one more read of zero bytes, and that
                        // empty array is uploaded too.
                        take = (BYTE_COUNT == content.Length) && _processCanceled != true;

                    } while (take);
                }
                catch (Exception ex)
                {
                    throw new BlobServiceException(BlobServiceException.ExceptionType.GeneralError, ex);
                }
                finally
                {
                    // Runs on success, failure and cancel, so the update is always ended and the
                    // cancel flag is passed on.
                    _blobService.EndUpdate(tmpID, _processCanceled);
                    if (br != null)
                        br.Close();
                }
            }
        }


        /// <summary>
        /// Uploads the content of the file set on construction in binary format
        /// </summary>
        public void UploadBlob()
        {
            CheckService();
            _processCanceled = false;
            using (var stream = new FileStream(this._blobUploadStreamPath, FileMode.Open))
            {
                BlobID id = null;
                BinaryReader br = null;
                try
                {
                    _streamLength = stream.Length;
                    br = new BinaryReader(stream);

                    id = _blobService.BeginUpload(_blobUploadUserSuffix);
                    long i = 0;
                    bool take = true;
                    do
                    {
                        if (ProgressInfo != null)
                            ProgressInfo(_streamLength/BYTE_COUNT, i);


                        byte[] content = br.ReadBytes(BYTE_COUNT);
                        
                        _blobService.Upload(content, id);
                        i++;
                        take = (BYTE_COUNT == content.Length) && _processCanceled != true;

                    } while (take);
                }
                catch (Exception ex)
                {
                    throw new BlobServiceException(BlobServiceException.ExceptionType.GeneralError, ex);
                }
                finally
                {
                    // The blob id is assigned only here, so it is set even when the upload failed
                    // or was cancelled.
                    _blobId = _blobService.EndUpload(id, _processCanceled);
                    if (br != null)
                        br.Close();
                }
            }
        }



        /// <summary>
        /// Returns the path and file name of the local copy of the downloaded blob
        /// </summary>
        /// <returns>File path and name of the downloaded blob</returns>
        public string DownloadBlob()
        {
            if(_blobId == null || String.IsNullOrEmpty(_blobId.ID))
                throw new BlobException(BlobException.ExceptionType.NoBlobID);

            CheckService();
            _processCanceled = false;
            // FileMode.Create truncates any copy already in the cache before reading starts.
            using (var stream = new FileStream(this.LocalBlobPath, FileMode.Create, FileAccess.Write))
            {
                _streamLength = _blobService.BeginRead(_blobId);
                try
                {
                    byte[] b;
                    long i = 0;
                    // The offset is an int, so a blob larger than int.MaxValue bytes would
                    // overflow it.
                    int sum = 0;
                    bool take = true;
                    do
                    {
                        if (ProgressInfo != null)
                            ProgressInfo(_streamLength/BYTE_COUNT, i);

                        b = _blobService.ReadBlob(_blobId, sum, BYTE_COUNT);
                        stream.Write(b, 0, b.Length);
                        stream.Flush();
                        sum += b.Length;
                        i++;
                        // A chunk shorter than BYTE_COUNT ends the loop, the same rule the upload
                        // uses.
                        take = (BYTE_COUNT == b.Length) && _processCanceled != true;


                    } while (take);
                }
                finally
                {
                    _blobService.EndRead(_blobId);
                }
            }
            // After a cancel the partly written file stays in the cache, but the caller gets an
            // empty string.
            return this._processCanceled ? "" : this.LocalBlobPath;
        }

        /// <summary>
        /// Returns the complete path of the downloaded file (locally cached :/ )
        /// </summary>
        public string LocalBlobPath
        {
            get
            {
                if (_blobId == null || String.IsNullOrEmpty(_blobId.ID))
                    throw new BlobException(BlobException.ExceptionType.NoBlobID);

                // The cache is shared per user under ApplicationData, and each file is named by
                // its blob id, so two blobs with the same id overwrite each other.
                String appFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "CUBE_Temporary_BlobCache");
                if (!Directory.Exists(appFolder))
                    Directory.CreateDirectory(appFolder);
                return Path.Combine(appFolder, _blobId.ID);
            }
        }

        /// <summary>
        /// Returns true if the blob has allready been downloaded
        /// </summary>
        public bool Downloaded
        {
            get 
            {
                // Only checks that the file exists, so a partial file left by a cancelled or
                // failed download also counts as downloaded.
                return File.Exists(this.LocalBlobPath);
            }
        }

        /// <summary>
        /// Returns the length of the blobfile (only set on upload, download, or update operation)
        /// </summary>
        public long Length
        {
            get { return _streamLength; }
        }

        /// <summary>
        /// Returns the id of the blob, generated on upload
        /// </summary>
        public BlobID ID
        {
            get { return _blobId; }
        }

        /// <summary>
        /// Deletes the blob from storage
        /// </summary>
        public void DeleteBlob()
        {
            CheckService();
            _blobService.DeleteBlob(_blobId);
        }
        
        /// <summary>
        /// Ensures that a valid blob service is set
        /// </summary>
        private void CheckService()
        {
            // Created lazily so the field is filled again after deserialization.
            if (_blobService == null)
            _blobService = new BlobService();
        }

        /// <summary>
        /// Returns the user suffix set during blob upload process
        /// </summary>
        public string UserSuffix
        {
            get
            {
                // Before an upload has produced an id, the suffix given at construction is
                // returned.
                if (_blobId == null || String.IsNullOrEmpty(_blobId.ID))
                    return _blobUploadUserSuffix;

                // The suffix is the text after the last "_USERSUFFIX_" marker.
                // "a_USERSUFFIX_x.txt" gives "x.txt"; an id without the marker gives "".
                String[] tmp = _blobId.ID.Split(new String[] { "_USERSUFFIX_" }, StringSplitOptions.None);
                if (tmp.Length < 2)
                    return "";
                return tmp[tmp.Length - 1];
            }
        }
        #endregion
    }
}
