/*
 * Holds a named block of binary content together with its id.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class BlobDTO
    {
        public string Id { get; set; }
        public byte[] Content { get; set; }
        public string Name { get; set; }
    }
}
