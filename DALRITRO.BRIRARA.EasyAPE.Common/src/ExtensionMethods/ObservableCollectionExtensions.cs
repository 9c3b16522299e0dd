/*
 * Adds the items one at a time, so the collection raises a separate change notification for each
 * item instead of one for the whole batch.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods
{
    public static class ObservableCollectionExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
