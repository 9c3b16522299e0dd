/*
 * Links one file name with a list of product Ids.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class TtmFilesMappingDTO
    {
        /// <summary>
        /// This constructor is private, so outside code must use the two-argument constructor.
        /// </summary>
        private TtmFilesMappingDTO()
        { }

        /// <summary>
        /// Keeps the passed list itself, so later changes the caller makes show up here.
        /// </summary>
        public TtmFilesMappingDTO(string fileName, List<string> productIds)
        {
            this.FileName = fileName;
            this.ProductIds = productIds;
        }

        public string FileName { get; set; }

        public List<string> ProductIds { get; set; }
    }
}
