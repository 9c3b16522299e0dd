/*
 * Base for persistent entities that carry a name and a description, alongside the inherited
 * category links.
 */
using System;
using DALDAREL.NH.Base;

namespace DALRITRO.Core.Data
{
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.NamedObject")]
    public class NamedObject : BaseObject
    {
        public virtual string Description { get; set; }
        public virtual string Name { get; set; }
    }
}
