using System.Runtime.Serialization;

namespace ReportViewerRTOs.RTOs.Results.Models 
{
    /// <summary>
    /// to identify the best performer (lowest or highest value regarding the physcial quantity)
    /// </summary>
    public enum BestPerformerIdentificationRTO
    {
        /// <summary>
        /// Highest is 0 and so is the default when nothing is set.
        /// </summary>
        [EnumMember] Highest,
        [EnumMember] Lowest
    }
}
