namespace ReportViewerRTOs.Enums
{
    /// <summary>
    /// Enum to determine the acceptance state
    /// </summary>
    public enum AcceptanceState
    {
        /// <summary>
        /// State for not defined acceptance.
        /// </summary>
        Undefined,

        /// <summary>
        /// Acceptance means the estimated thermal result corresponds with real measurements
        /// </summary>
        Accepted,

        /// <summary>
        /// Decline means the estimated thermal result differs more than a defined threshold from the real measurements
        /// </summary>
        Declined
 
    }
}
