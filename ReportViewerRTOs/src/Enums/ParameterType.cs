/*
 * Parameter kinds and how a parameter value is used.
 */
using System.Runtime.Serialization;

namespace ReportViewerRTOs.Enums 
{
    public enum ParameterType
    {
        Parametric
        , Textual
    }

    public enum ParameterValueUsage
    {
        Empty
        , NA
        , TBD
        , Value
        , Percent
    }

    /// <summary>
    /// ParametricStatus repeats ParameterValueUsage behind a leading None, so the same name has a
    /// different number in each: Empty is 0 there and 1 here.
    /// </summary>
    public enum ParametricStatus
    {
        [EnumMember]  None,
        [EnumMember]  Empty,
        [EnumMember]  NA,
        [EnumMember]  TBD,
        [EnumMember]  Value,
        [EnumMember]  Percent
    }
}
