using System.Collections.Generic;

namespace DALDAREL.Core.Base.ExtensionMethods
{
    /// <summary>
    /// Works with arrays and Lists too.
    /// </summary>
    public static class HashsetExtensionMethods {
        /// <summary>
        /// Duplicates collapse using the default equality comparer; a null collection throws.
        /// </summary>
        public static HashSet<T> ToSet<T>(this IEnumerable<T> collection) {
            return new HashSet<T>(collection);
        }
    }
}
