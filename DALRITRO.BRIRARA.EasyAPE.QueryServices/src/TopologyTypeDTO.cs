/*
 * Describes a topology type for selection: its name, topology, a preview image, the product
 * subcategory it needs and one flag for each kind of load it supports.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    public class TopologyTypeDTO
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public Topology Topology { get; set; }

        /// <summary>
        /// The image is stored as raw bytes and stays null until set.
        /// </summary>
        public byte[] PreviewImage { get; set; }

        public ProductCategoryInfo NeededSubCategory { get; set; }

        /// <summary>
        /// The flags are independent, so one type may support several kinds of load at once.
        /// </summary>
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
