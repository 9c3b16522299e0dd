/*
 * Stores blobs as files under a configured directory and coordinates uploads, replacing updates,
 * shared reads and deletes. Uploads and updates run as sessions: Begin creates a file under a
 * fresh physical id and returns a separate temp id, Upload appends chunks through that temp id,
 * and End closes the file. An upload then publishes the physical id, while an update copies the
 * new content over the existing blob. Reads share one BlobStream per blob with an open count, and
 * deletes or update swaps requested while a blob is being read wait for the last EndRead. A timer
 * pass closes streams idle for more than five minutes and finishes or discards whatever was
 * pending on them. One ReaderWriterLock guards every map and list, while each stream's own lock
 * serializes its file I/O.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using log4net;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.Blob.BlobTypes;
using DALDAREL.Core.Base.Services.Blob.Exceptions;
using DALDAREL.Core.Base.Utilities;
using Timer=System.Timers.Timer;
using ElapsedEventArgs=System.Timers.ElapsedEventArgs;
using ElapsedEventHandler=System.Timers.ElapsedEventHandler;

namespace DALDAREL.Core.Base.Services.Blob
{
    /// <summary>
    /// Implementation of a client blob sotrage service. 
    /// </summary>
    /// <remarks>
    /// All public access methods are thread safe and reentrant. Any thread can concurrently call any method
    /// </remarks>
    [ServiceType("DALDAREL.Core.Base.Services.Blob.BlobService")]
    [ServiceImpConfig("DALDAREL.Core.Base.Services.Blob.BlobServiceConfig")]
    public class BlobServiceImp : AbstractServiceImp, IBlobService
    {
        #region private fields

        /// <summary>
        /// Root directory for every blob file, resolved once in OnInitialize. GetBlobFilePath joins
        /// it with a blob id.
        /// </summary>
        private string _blobStorePath = null;


        /// <summary>
        /// thread synch object
        /// </summary>
        private readonly Dictionary<BlobID, BlobID> _tempGuidToPhysicalGuid = new Dictionary<BlobID, BlobID>();

        /// <summary>
        /// Open streams keyed by physical id for upload and update sessions, and by public id for
        /// reads. Whether an id is present here decides if DeleteBlob and EndUpdate act at once or
        /// defer.
        /// </summary>
        private readonly Dictionary<BlobID, BlobStream> _blobStream = new Dictionary<BlobID, BlobStream>();

        /// <summary>
        /// Temp id of an update session, mapped to the public blob it will replace. EndUpdate uses
        /// it to find which blob to swap.
        /// </summary>
        private readonly Dictionary<BlobID, BlobID> _tempGuidToUpdatingBlob = new Dictionary<BlobID, BlobID>();
        /// <summary>
        /// Public blob mapped to the physical file holding its replacement. An entry blocks a
        /// second BeginUpdate on the same blob until DoFinishUpdate or a cancel removes it.
        /// </summary>
        private readonly Dictionary<BlobID, BlobID> _updatingBlobToPhysicalGuid = new Dictionary<BlobID, BlobID>();

        /// <summary>
        /// Updated blobs whose new content is ready but which still had readers; the swap happens
        /// on the last EndRead or when the idle cleanup closes the stream.
        /// </summary>
        private readonly List<BlobID> _finishedUpdateBlobs = new List<BlobID>();

        /// <summary>
        /// Deletes requested while the blob's stream was open. They are carried out on the last
        /// EndRead or by the cleanup pass.
        /// </summary>
        private readonly List<BlobID> _toDeleteBlobs = new List<BlobID>();

        

        /// <summary>
        /// The cleanup timer. Each pass disposes it and creates a new one, so the field always
        /// refers to the timer of the next pass.
        /// </summary>
        private Timer _worker;

        /// <summary>
        /// Map-changing methods take the writer lock. Upload and ReadBlob take only the reader lock
        /// to look up their stream and release it before doing I/O.
        /// </summary>
        private readonly ReaderWriterLock _rwLock = new ReaderWriterLock();
        
        #endregion

        #region ctor
        /// <summary>
        /// Joins a fresh Guid and the caller's suffix in each new id, so an id built with the
        /// suffix "pdf" looks like a Guid followed by "_USERSUFFIX_pdf".
        /// </summary>
        public static string USER_SUFFIX_TOKEN = "_USERSUFFIX_";

        #endregion
        #region overrides

        /// <summary>
        /// Called when [initialize].
        /// </summary>
        /// <param name="config">The config.</param>
        public override void OnInitialize(ServiceConfig config)
        {
            // Any failure, including a config of another type failing the cast, is rethrown as
            // InitializingException with the cause attached.
            try
            {
                _blobStorePath = FilePathUtility.GetCorrectPath(((BlobServiceConfig) config).BlobStore);
                // The first cleanup pass runs after 1000 ms. Later passes are scheduled 300000 ms
                // apart by worker_Elapsed itself.
                _worker = new Timer(1000);
                _worker.Elapsed += worker_Elapsed;
                _worker.Start();
            }
            catch (Exception e)
            {
                throw new InitializingException(InitializingException.ExceptionType.InitializingError, e);
            }
        }

        /// <summary>
        /// Called when [uninitialize].
        /// </summary>
        public override void OnUninitialize()
        {
            // Stops the current cleanup timer.
            _worker.Stop();
        }
        #endregion

        /// <summary>
        /// Cleanup pass: streams idle for more than five minutes are closed, removed, and any
        /// pending delete or abandoned transfer is discarded, and a pending update swap is finished.
        /// </summary>
        private void worker_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer is stopped and disposed first, and the finally block creates its
            // successor, so passes never overlap and the next one is scheduled even if this pass
            // throws.
            _worker.Stop();
            _worker.Dispose();
            
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                // Iterates over a copy because entries are removed from _blobStream inside the
                // loop.
                Dictionary<BlobID, BlobStream> d = new Dictionary<BlobID, BlobStream>(_blobStream);
                foreach(KeyValuePair<BlobID, BlobStream> kvp in d)
                {
                    // LastAccess is refreshed by every BlobStream operation. A stream last touched
                    // six minutes ago gives 6 > 5 and is reclaimed, while one touched four minutes
                    // ago is kept.
                    if ((DateTime.Now - kvp.Value.LastAccess).TotalMinutes > 5)
                    {
                        //blob can be deleted
                        //first close it and remove the stream
                        BlobStream blobStream = _blobStream[kvp.Key];
                        while (blobStream.OpenCount > 0) blobStream.Close();
                        // The close loop above drives the open count to zero, which releases the
                        // file handle before any copy or delete below touches the file.
                        _blobStream.Remove(kvp.Key);

                        // An update swap that was waiting for readers is completed now that the
                        // stream is gone.
                        if (_finishedUpdateBlobs.Contains(kvp.Key))
                        {
                            DoFinishUpdate(kvp.Key);
                            _finishedUpdateBlobs.Remove(kvp.Key);
                        }
                        // A delete that was waiting for readers is carried out.
                        if (_toDeleteBlobs.Contains(kvp.Key))
                        {
                            DoDeleteBlob(kvp.Key);
                            _toDeleteBlobs.Remove(kvp.Key);
                        }
                        // If the idle stream belongs to an upload or update session that never
                        // reached End, its partial file is deleted and the session's temp mapping
                        // is dropped.
                        foreach (KeyValuePair<BlobID, BlobID> p in _tempGuidToPhysicalGuid)
                        {
                            if (p.Value.Equals(kvp.Key))
                            {
                                //physical Id already exists....delete form tempts
                                DoDeleteBlob(kvp.Key);
                                // Removing from the dictionary being enumerated is followed
                                // directly by the break, so the enumerator is never advanced after
                                // the change. Each physical id is a fresh Guid, so at most one
                                // temp id maps to it.
                                _tempGuidToPhysicalGuid.Remove(p.Key);
                                // For an abandoned update, the update maps and any queued swap are
                                // cleared as well, so the public blob can be updated again.
                                if (_tempGuidToUpdatingBlob.ContainsKey(p.Key))
                                {
                                    BlobID updatingGuid = _tempGuidToUpdatingBlob[p.Key];
                                    _updatingBlobToPhysicalGuid.Remove(updatingGuid);
                                    if (_finishedUpdateBlobs.Contains(updatingGuid))
                                        _finishedUpdateBlobs.Remove(updatingGuid);
                                    _tempGuidToUpdatingBlob.Remove(p.Key);
                                }

                                break;
                            }
                        }

                    }

                }
            }
            finally 
            {
                _rwLock.ReleaseWriterLock();

                // 300000 ms gives five minutes between cleanup passes.
                _worker = new Timer(300000);
                _worker.Elapsed += worker_Elapsed;
                _worker.Start();
            }
        }

        #region IBlobService Members

        /// <summary>
        /// Begins the update.
        /// </summary>
        /// <param name="updatedBlob">The updated blob id.</param>
        /// <returns></returns>
        public BlobID BeginUpdate(BlobID updatedBlob)
        {
            // The existing blob is left untouched here. The replacement goes to a new physical
            // file, and both new ids keep the updated blob's suffix. The returned temp id must be
            // passed to Upload and then EndUpdate.
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                if (_updatingBlobToPhysicalGuid.ContainsKey(updatedBlob))
                    throw new BlobServiceException(BlobServiceException.ExceptionType.BlobIsCurrentlyUpating);
                BlobID tempGuid = new BlobID(Guid.NewGuid().ToString()+USER_SUFFIX_TOKEN+updatedBlob.UserSuffix);
                BlobID physicalGuid = new BlobID(Guid.NewGuid().ToString()+USER_SUFFIX_TOKEN+updatedBlob.UserSuffix);


                //physical file exists not as yet....will be created at first write access

                string path = GetBlobFilePath(physicalGuid);
                // The BlobStream constructor opens the file with FileMode.CreateNew. It is created
                // before any map is written, so a constructor failure leaves no partial session
                // behind.
                BlobStream bs = new BlobStream(path, physicalGuid, BlobStream.AccessType.Write);

                // Three links make up an update session: temp to physical (for Upload and
                // EndUpload), public to physical (for DoFinishUpdate) and temp to public (for
                // EndUpdate).
                _tempGuidToPhysicalGuid[tempGuid] = physicalGuid;
                _updatingBlobToPhysicalGuid[updatedBlob] = physicalGuid;
                _tempGuidToUpdatingBlob[tempGuid] = updatedBlob;
                _blobStream[physicalGuid] = bs; //will be cleaned up by the worker thread automatically!!!
                return tempGuid;
            }   
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Ends the update.
        /// </summary>
        /// <param name="tempBlobId">The temp BLOB id.</param>
        /// <param name="updateCanceled">if set to <c>true</c> [update canceled].</param>
        /// <returns></returns>
        public void EndUpdate(BlobID tempBlobId, bool updateCanceled)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                // ReaderWriterLock lets the thread that holds the writer lock acquire it again, so
                // this nested call does not block. EndUpload closes the file and removes the temp
                // mapping, and on cancel it also deletes the physical file. An unknown temp id
                // throws there before any update map is touched.
                EndUpload(tempBlobId, updateCanceled);
                if (updateCanceled)
                {
                    _updatingBlobToPhysicalGuid.Remove(_tempGuidToUpdatingBlob[tempBlobId]);
                    _tempGuidToUpdatingBlob.Remove(tempBlobId);
                    return;
                }

                // Read before the temp entry is removed on the next line.
                BlobID updatingGuid = _tempGuidToUpdatingBlob[tempBlobId];
                _tempGuidToUpdatingBlob.Remove(tempBlobId);

                //now move the physical file to punlic id file
                if (!_blobStream.ContainsKey(updatingGuid))
                {
                    //nobody reads it update
                    DoFinishUpdate(updatingGuid);
                }
                else
                {
                    // Readers still hold the public blob open, so the copy waits for the last
                    // EndRead or the cleanup pass. Until then, BeginRead rejects this blob.
                    _finishedUpdateBlobs.Add(updatingGuid);
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Copies the replacement over the public blob's file, overwriting it, then deletes the
        /// physical file and drops the mapping so a new update can begin. The caller must hold the
        /// writer lock and no stream may be open on the public id. If the copy throws, the mapping
        /// stays.
        /// </summary>
        private void DoFinishUpdate(BlobID updatingBlobId)
        {
            BlobID physicalGuid = _updatingBlobToPhysicalGuid[updatingBlobId];
            string src = GetBlobFilePath(physicalGuid);
            string dest = GetBlobFilePath(updatingBlobId);
            File.Copy(src, dest, true);
            File.Delete(src);
            _updatingBlobToPhysicalGuid.Remove(updatingBlobId);
        }

        /// <summary>
        /// Begins the upload.
        /// </summary>
        /// <returns></returns>
        public BlobID BeginUpload(string userSuffix)
        {
            // The returned temp id is only a session handle. The physical id returned by EndUpload
            // is the id used afterwards for reads and deletes.
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                BlobID tempGuid = new BlobID(Guid.NewGuid() + USER_SUFFIX_TOKEN + userSuffix);
                BlobID physicalGuid = new BlobID(Guid.NewGuid() + USER_SUFFIX_TOKEN + userSuffix);
                _tempGuidToPhysicalGuid[tempGuid] = physicalGuid;

                //physical file exists not as yet....will be created at first write access

                string path = GetBlobFilePath(physicalGuid);
                BlobStream bs = new BlobStream(path, physicalGuid, BlobStream.AccessType.Write);
                _blobStream[physicalGuid] = bs; //will be cleaned up by the worker thread
                return tempGuid;
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Uploads the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="tempBlobId">The temp BLOB id.</param>
        public void Upload(byte[] data, BlobID tempBlobId)
        {
            // The stream is looked up under the reader lock, which is released before the write.
            // Chunks for different blobs can therefore be written in parallel, and BlobStream's
            // own lock keeps the chunks for one blob in call order.
            BlobStream bs;
            try 
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                CheckBlobExistency(tempBlobId);
                BlobID physicalId = _tempGuidToPhysicalGuid[tempBlobId];
                bs = _blobStream[physicalId];
            }
            finally 
            {
                _rwLock.ReleaseReaderLock();
            }
            bs.UpLoad(data);
        }

        /// <summary>
        /// Ends the upload.
        /// </summary>
        /// <param name="tempBlobId">The temp BLOB id.</param>
        /// <param name="uploadCanceled">if set to <c>true</c> [upload canceled].</param>
        /// <returns></returns>
        public BlobID EndUpload(BlobID tempBlobId, bool uploadCanceled)
        {
            // The upload stream has an open count of 1, so this Close releases the file. The
            // session's temp mapping and stream are then removed. A canceled upload deletes its
            // file and returns null. Otherwise the physical id is returned as the blob's public
            // id, a value EndUpdate ignores.
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                CheckBlobExistency(tempBlobId);
                BlobID physicalId = _tempGuidToPhysicalGuid[tempBlobId];
                BlobStream bs = _blobStream[physicalId];
                bs.Close();
                _tempGuidToPhysicalGuid.Remove(tempBlobId);
                _blobStream.Remove(bs.ID);

                if (uploadCanceled)
                {
                    DoDeleteBlob(physicalId);
                    return null;
                }
                return bs.ID;
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// If Upload throws, the session stays registered until the cleanup pass finds it idle for
        /// five minutes and deletes the partial file.
        /// </summary>
        public BlobID UploadAll(byte[] data, string userSuffix)
        {
                BlobID idToUse = BeginUpload(userSuffix);
                Upload(data, idToUse);
                return EndUpload(idToUse, false);
        }

        /// <summary>
        /// Begins the read.
        /// </summary>
        /// <param name="blobId">The blob id.</param>
        public long BeginRead(BlobID blobId)
        {
            // Takes the writer lock because it may add a stream. The first reader opens the file
            // with FileMode.Open, and later readers share that stream and raise its open count.
            // Each call must be matched by an EndRead. The returned length lets callers page
            // through ReadBlob.
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                // New readers are refused while an update swap is pending, so the open count can
                // fall to zero and the swap can happen.
                if(_finishedUpdateBlobs.Contains(blobId))
                    throw new BlobServiceException(BlobServiceException.ExceptionType.BlobIsCurrentlyUpating);
                string path = GetBlobFilePath(blobId);
                BlobStream blobStream;
                if (!_blobStream.ContainsKey(blobId))
                {
                    blobStream = new BlobStream(path, blobId, BlobStream.AccessType.Read);
                    _blobStream[blobId] = blobStream;
                }
                else
                {
                    blobStream = _blobStream[blobId];
                    blobStream.Open();
                }
                return blobStream.Length;
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// BeginRead must have been called first. A count of -1 returns the whole content.
        /// Otherwise reading stops at the end of the blob: with a length of 100, position 90 and
        /// count 20, rest is 10 and 10 bytes come back. BlobStream sets the position under its own
        /// lock for each read, so readers sharing a stream do not disturb each other's offsets.
        /// </summary>
        public byte[] ReadBlob(BlobID blobId, int position, int count)
        {
            BlobStream blobStream;
            try
            {
                _rwLock.AcquireReaderLock(Timeout.Infinite);
                if (!_blobStream.ContainsKey(blobId))
                    throw new BlobServiceException(BlobServiceException.ExceptionType.NoPhysicalBlobIdFound);
                blobStream = _blobStream[blobId];
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
            if (count == -1)
                return blobStream.Read();

            return blobStream.Read(count, position);
        }


        /// <summary>
        /// When the last reader leaves, the stream is removed and any queued swap runs before any
        /// queued delete. If both are pending, the new content is copied in and then deleted.
        /// </summary>
        public void EndRead(BlobID blobId)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                if (!_blobStream.ContainsKey(blobId))
                    throw new BlobServiceException(BlobServiceException.ExceptionType.NoPhysicalBlobIdFound);
                BlobStream blobStream = _blobStream[blobId];
                blobStream.Close();
                //if no open read left then remove stream, and delete blob if it is marked dirty
                if (blobStream.OpenCount == 0)
                {
                    _blobStream.Remove(blobId);
                    if (_finishedUpdateBlobs.Contains(blobId))
                    {
                        DoFinishUpdate(blobId);
                        _finishedUpdateBlobs.Remove(blobId);
                    }
                    if (_toDeleteBlobs.Contains(blobId))
                    {
                        DoDeleteBlob(blobId);
                        _toDeleteBlobs.Remove(blobId);
                    }
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Reads the BLOB.
        /// </summary>
        /// <param name="blobId">The BLOB id.</param>
        /// <returns></returns>
        public byte[] ReadBlob(BlobID blobId)
        {
            // If the read throws, EndRead is not reached and the open count stays raised until the
            // cleanup pass closes the idle stream.
            BeginRead(blobId);
            byte[] b = ReadBlob(blobId, 0, -1);
            EndRead(blobId);
            return b;
        }

        /// <summary>
        /// Deletes immediately when no stream is registered under this id. Otherwise the delete is
        /// queued for the last EndRead or the cleanup pass.
        /// </summary>
        public void DeleteBlob(BlobID blobId)
        {
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                //is the file currently open?
                if (!_blobStream.ContainsKey(blobId))
                    DoDeleteBlob(blobId);
                else _toDeleteBlobs.Add(blobId);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// A missing file is skipped without error, so repeated deletes are harmless.
        /// </summary>
        private void DoDeleteBlob(BlobID blobId)
        {
            string path = GetBlobFilePath(blobId);
            if (File.Exists(path)) 
                File.Delete(path);
        }
        #endregion

        #region private methods

        /// <summary>
        /// Both paths are normalized, and any id that resolves to the store root or outside it
        /// throws NoPhysicalBlobIdFound. With the store at C:\blobs, the id ..\x resolves to C:\x,
        /// which does not start with C:\blobs\, so it throws. The comparison ignores case, and the
        /// path returned is the unnormalized join.
        /// </summary>
        private string GetBlobFilePath(BlobID blobId)
        {
            string basePath = Path.GetFullPath(_blobStorePath + Path.DirectorySeparatorChar);
            string path = _blobStorePath + Path.DirectorySeparatorChar + blobId.ID;
            string fullPath = Path.GetFullPath(path);
            if (fullPath.Length <= basePath.Length ||
                !fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new BlobServiceException(BlobServiceException.ExceptionType.NoPhysicalBlobIdFound);
            return path;
        }

        /// <summary>
        /// A temp id is valid only while its mapping and its stream both exist. After EndUpload, or
        /// after the cleanup pass removes an idle session, callers get NoPhysicalBlobIdFound.
        /// </summary>
        private void CheckBlobExistency(BlobID tempBlobId)
        {
            if (!_tempGuidToPhysicalGuid.ContainsKey(tempBlobId))
                throw new BlobServiceException(BlobServiceException.ExceptionType.NoPhysicalBlobIdFound);
            BlobID physicalId = _tempGuidToPhysicalGuid[tempBlobId];
            if (!_blobStream.ContainsKey(physicalId))
                throw new BlobServiceException(BlobServiceException.ExceptionType.NoPhysicalBlobIdFound);
        }
        #endregion
    }
}
