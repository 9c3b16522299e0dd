using System.Runtime.Serialization;

namespace ReportViewerRTOs.Enums 
{
    /// <summary>
    /// the simulation mode of a simulation purpose
    /// </summary>
    public enum SimulationMode
    {
        /// <summary>
        /// Values are explicit. Repeat is 0 and so is the default for an unset mode.
        /// </summary>
        [EnumMember]  Repeat = 0,
        [EnumMember]  Extend = 1
    }
}
