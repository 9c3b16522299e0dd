/*
 * Full detail of a topology type: what TopologyTypeDTO holds except the name, plus keywords in one
 * string and a full-size image next to the preview.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class TopologyTypeDetailsDTO
    {
        public string Id { get; set; }

        public ProductCategoryInfo NeededSubCategory { get; set; }

        public Topology Topology { get; set; }

        /// <summary>
        /// Keywords are a single string here, while TopologyTypeKeywordDTO holds them as a list.
        /// </summary>
        public string Keywords { get; set; }

        public byte[] FullSizeImage { get; set; }

        public byte[] PreviewImage { get; set; }

        public bool IsSupportingBulb { get; set; }

        public bool IsSupportingOhmic { get; set; }

        public bool IsSupportingLed { get; set; }

        public bool IsSupportingRelais { get; set; }

        public bool IsSupportingElectronic { get; set; }

        public bool IsSupportingCommunication { get; set; }

        public bool IsSupportingSupply { get; set; }

        public bool IsSupportingMotor { get; set; }
    }
}
