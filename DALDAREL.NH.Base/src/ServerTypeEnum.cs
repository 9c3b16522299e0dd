/*
 * Database server kinds the data layer distinguishes.
 */
using System;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// ServerTypeEnum
    /// </summary>
    [Serializable]
    public enum ServerTypeEnum
    {
        MSSQLServer2005,
        SQLLite
    }
}
