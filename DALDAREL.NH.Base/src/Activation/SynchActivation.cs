/*
 * Activates the current level and every property on it, but hands each property an empty
 * ActivationFilter, so loading stops one level below; its Depth is 1.
 */
using System;
using System.Reflection;

namespace DALDAREL.NH.Base.Activation
{
    [Serializable]
    public class SynchActivation : AbstractActivation
    {
        public SynchActivation() : base(1)
        {}

        public override bool ShouldActivateLevel()
        {
            return true;

        }

        public override bool ShouldActivateProperty(PropertyInfo propertyInfo)
        {
            return true;
        }

        public override IActivation GetNextActivationLevel(PropertyInfo propertyInfo)
        {
            return new ActivationFilter();
        }
    }
}
