/*
 * A serializable enum with two values, Highest and Lowest.
 */
using System;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public enum BestPerformerIdentification
    {
        Highest,
        Lowest
    }
}
