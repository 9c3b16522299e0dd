/*
 * Base for activation rules that stores the fixed depth each subclass passes to the constructor
 * and exposes it as Depth, leaving all three activation decisions to subclasses.
 */
using System;
using System.Reflection;

namespace DALDAREL.NH.Base.Activation
{
    [Serializable]
    public abstract class AbstractActivation : IActivation
    {
        private readonly int activationDepth;
        public abstract bool ShouldActivateLevel();

        public abstract bool ShouldActivateProperty(PropertyInfo propertyInfo);

        public abstract IActivation GetNextActivationLevel(PropertyInfo propertyInfo);

        protected AbstractActivation(int depth)
        {
            activationDepth = depth;
        }

        public int Depth => activationDepth;
    }
}
