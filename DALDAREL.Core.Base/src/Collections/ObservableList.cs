/*
 * Subclass of ObservableCollection that only forwards its two constructors, so it raises change
 * notifications as items are added or removed.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;


namespace DALDAREL.Core.Base.Collections {
    public class ObservableList<T> : ObservableCollection<T> {
        public ObservableList()
            : base() {
        }
        
        public ObservableList(IEnumerable<T> collection)
            : base(collection) {
        }
    }
}
