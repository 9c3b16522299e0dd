/*
 * Wraps a file path as a serializable blob, passing the path, its file name and the upload flag to
 * AbstractBlob.
 */
using System;
using System.IO;
using Infragistics.Win;
using DALDAREL.Core.Base.Services.Blob.BlobTypes;

namespace DALDAREL.Gui.Infragistic.Common.BlobTypes
{
    [Serializable]
    public class DocumentBlob : AbstractBlob
    {
        public DocumentBlob()
        {
        }

        public DocumentBlob(string path, bool doUpload)
            : base(path, Path.GetFileName(path), doUpload)
        {
        }
    }
}
