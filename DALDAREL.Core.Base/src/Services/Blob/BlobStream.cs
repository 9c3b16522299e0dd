using System;
using System.IO;
using System.Threading;
using DALDAREL.Core.Base.Services.Blob.BlobTypes;
using DALDAREL.Core.Base.Services.Blob.Exceptions;

namespace DALDAREL.Core.Base.Services.Blob
{
    /// <summary>
    /// encapsulates access to a file stream
    /// </summary>
    /// <remarks>
    /// Thread synchronization must be provided by the client.
    /// </remarks>
    internal class BlobStream
    {

        /// <summary>
        /// Write creates a new file, Read opens an existing one.
        /// </summary>
        internal enum AccessType
        {
            Read,
            Write
        }
        #region private fields

        /// <summary>
        /// the last access when the stream was accessed
        /// </summary>
        private DateTime _lastAccess;

        /// <summary>
        /// the underlying file stream
        /// </summary>
        private readonly FileStream _stream;

        /// <summary>
        /// Number of users sharing the stream; the file closes when it reaches zero.
        /// </summary>
        private int _openCnt;
        #endregion

        /// <summary>
        /// Serializes reads, writes and count changes on this stream; the callers' map lock is released
        /// before reads and writes run.
        /// </summary>
        private readonly ReaderWriterLock _rwLock = new ReaderWriterLock();

        #region ctor
        public BlobStream(string path, BlobID physicalId, AccessType accessType)
        {
            _lastAccess = DateTime.Now;
            try
            {
                // CreateNew fails if the file exists, so an upload never overwrites a blob; Open
                // fails if it is missing.
                _stream = accessType == AccessType.Write ?
                    new FileStream(path, FileMode.CreateNew) :
                    new FileStream(path, FileMode.Open);
                // The creator counts as the first user.
                _openCnt++;
                ID = physicalId;
            }
            catch (Exception exc)
            {
                // Closes a partly created stream so no handle leaks.
                if (_stream != null)
                    _stream.Close();
                throw new BlobServiceException(BlobServiceException.ExceptionType.GeneralError, exc);
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// the length of the stream
        /// </summary>
        public long Length
        {
            get {
                  // Zero when no stream is open.
                  return _stream == null ? 0 : _stream.Length;
            }
        }

        public int OpenCount
        {
            get { return _openCnt; }
        }

        /// <summary>
        /// the last timestamp of acressing the stream
        /// </summary>
        public DateTime LastAccess
        {
            get { return _lastAccess; }
        }
        #endregion


        #region public methods

        /// <summary>
        /// uploads data to the stream (call on each part)
        /// </summary>
        /// <param name="data">a block of byte</param>
        public void UpLoad(byte[] data)
        {
            // Every access refreshes the idle time used by the cleanup timer.
            _lastAccess = DateTime.Now;
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                _stream.Write(data, 0, data.Length);
                // Flushed per chunk so each part reaches the file as it arrives.
                _stream.Flush();
            }
            catch (Exception exc)
            {
                throw new BlobServiceWriteException(BlobServiceWriteException.ExceptionType.DataCouldNotBeWritten, exc);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        public void Open()
        {
            _lastAccess = DateTime.Now;
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                _openCnt++;
            }
            catch (Exception exc)
            {
                throw new BlobServiceWriteException(BlobServiceWriteException.ExceptionType.SteamCouldNotBeClosed, exc);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }
        /// <summary>
        /// closes the stream
        /// </summary>
        public void Close()
        {
            _lastAccess = DateTime.Now;
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);

                // The file closes only when the last user leaves.
                _openCnt--;
                if (_openCnt == 0)
                    _stream.Close();
            }
            catch (Exception exc)
            {
                throw new BlobServiceWriteException(BlobServiceWriteException.ExceptionType.SteamCouldNotBeClosed, exc);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }


        public BlobID ID { get; private set; }
        /// <summary>
        /// returns a part of the stream
        /// </summary>
        /// <param name="count">the number of bytes to read</param>
        /// <param name="position">the position</param>
        /// <returns></returns>
        public byte[] Read(int count, int position)
        {
            _lastAccess = DateTime.Now;
            try
            {
                _rwLock.AcquireWriterLock(Timeout.Infinite);
                // Example: length 100, position 90, count 20 reads 10 bytes.
                long rest = _stream.Length - position;
                if (rest < count)
                    count = (int)rest;
                byte[] result = new byte[count];
                _stream.Position = position;
                _stream.Read(result, 0, count);
                return result;
            }
            catch (Exception exc)
            {
                throw new BlobServiceReadException(BlobServiceReadException.ExceptionType.GeneralError, exc);
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Whole content from offset zero; the cast limits it to int range.
        /// </summary>
        public byte[] Read()
        {
            return Read((int) _stream.Length, 0);
        }
        #endregion
    }
}
