/*
 * Per-level loading rule: whether to load a level, which properties to follow, and each child's
 * rule.
 */
using System.Reflection;

namespace DALDAREL.NH.Base.Activation
{
    public interface IActivation
    {
        bool ShouldActivateLevel();

        bool ShouldActivateProperty(PropertyInfo propertyInfo);

        IActivation GetNextActivationLevel(PropertyInfo propertyInfo);

        int Depth { get; }
    }
}
