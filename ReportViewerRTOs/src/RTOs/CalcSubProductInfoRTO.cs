using System;
using ProtoBuf;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Transport object that represent the Info for the subproducts for the CalcProductRTO
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class CalcSubProductInfoRTO
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CalcSubProductInfoRTO() { }

        /// <summary>
        /// Constructor for <see cref="CalcSubProductInfoRTO"/>
        /// </summary>
        /// <param name="subProductChannel"> The channel number of the subproduct</param>
        /// <param name="subProductId"> The subproduct id </param>
        /// <param name="productChannel"> The channel number of the parent product </param>
        public CalcSubProductInfoRTO(String subProductId, Int32 subProductChannel, Int32 productChannel)
        {
            // These setters only copy the arguments; IsDeleted is not set here and keeps its
            // default of false until assigned. The parameter order (id, subproduct channel,
            // product channel) differs from the order of the assignments, so callers must pass the
            // id first.
            SubProductChannel = subProductChannel;
            ProductChannel = productChannel;
            SubProductId = subProductId;
        }

        /// <summary>
        /// Gets or sets the Id of the subproduct
        /// </summary>
        [ProtoMember(1)]
        public String SubProductId { get; set; }

        /// <summary>
        /// Gets or sets the The channel number of the subproduct
        /// </summary>
        [ProtoMember(2)]
        public Int32 SubProductChannel { get; set; }

        /// <summary>
        /// Gets or sets The channel number of the parent product
        /// </summary>
        [ProtoMember(3)]
        public Int32 ProductChannel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this channel is marked as deleted according to the loadlist.
        /// </summary>
        [ProtoMember(4)]
        public Boolean IsDeleted { get; set; }
    }
}
