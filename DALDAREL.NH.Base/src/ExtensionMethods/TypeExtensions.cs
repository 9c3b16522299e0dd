/*
 * Tells whether a type is a non-array IList of a persistent object type, matching the generic
 * interface by its name and checking the single type argument.
 */
using System;

namespace DALDAREL.NH.Base.ExtensionMethods
{
    public static class TypeExtensions
    {
        public static bool IsGenericListOfPersistentObject(this Type type)
        {
            if (type.IsArray)
                return false;
			if (type.Name == "IList`1" || type.GetInterface("IList`1") != null)
			{
				Type[] arg = type.GetGenericArguments();
				if (arg.Length == 1 && typeof(IPersistentObject).IsAssignableFrom(arg[0]))
					return true;
			}
			return false;
        }
    }
}
