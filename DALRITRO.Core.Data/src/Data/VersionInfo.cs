/*
 * Named persistent record holding one version string with its description.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.VersionInfo")]
    public class VersionInfo : NamedObject
    {
        public virtual string VersionString { get; set; }
    }
}
