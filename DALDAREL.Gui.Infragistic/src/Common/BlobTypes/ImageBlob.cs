/*
 * Serializable blob for image files, named by the path's file name, that exposes its downloaded
 * content as a System.Drawing image.
 */
using System;
using System.Drawing;
using System.IO;
using Infragistics.Win;
using DALDAREL.Core.Base.Services.Blob.BlobTypes;


namespace DALDAREL.Gui.Infragistic.Common.BlobTypes
{
    [Serializable]
    public class ImageBlob : AbstractBlob
    {
        public ImageBlob()
        {
        }

        public ImageBlob(string path, bool doUpload)
            : base(path, Path.GetFileName(path), doUpload)
        {
        }

        /// <summary>
        /// Get the image from the stream
        /// </summary>
        public Image Image
        {
            get
            {
                // Each read downloads again and loads a new Image from the returned path.
                return Image.FromFile(DownloadBlob());
            }
        }
    }
}
