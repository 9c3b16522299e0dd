/*
 * Named persistent setting stored as three strings, a category, a key and a value, plus the
 * inherited category links.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.SystemSetting")]
    public class SystemSetting : NamedObject
    {
        public virtual string SettingCategory { get; set; }
        public virtual string SettingKey { get; set; }
        public virtual string  SettingValue { get; set; }

    }
}
