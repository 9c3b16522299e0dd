/*
 * Concrete blob whose user suffix is the path's file name, e.g. "dir/report.pdf" gives
 * "report.pdf".
 */
using System.IO;

namespace DALDAREL.Core.Base.Services.Blob.BlobTypes
{
    public class DefaultBlob : AbstractBlob
    {
        public DefaultBlob( ) : base() { }
        public DefaultBlob( string path, bool doUpload ) : base(path, Path.GetFileName(path),doUpload) { }
    }
}
