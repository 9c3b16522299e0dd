/*
 * Keeps column names mapped to their ordinal positions, plus a list of rows, and reports how many
 * of each it holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Core.Base.Collections;
using log4net;
using DALDAREL.Core.Base.ExtensionMethods;


namespace DALDAREL.Core.Base.Data {
    [Serializable]
    public class DataMatrix<DT> {

        private Dictionary<string, object> _matrixProperties = new Dictionary<string, object>();

        private readonly Dictionary<string, int> columnIndizes = new Dictionary<string, int>(); 
        private List<List<DT>> rowsList = new List<List<DT>>();
        public int Rows {
            get {
                return rowsList.Count;
            }
        }
        public int Columns {
            get {
                return columnIndizes.Count;
            }
        }

        public void AddColumn(string columnName) {
            // Each new column takes the next index, so names map to 0, 1, 2 in insertion order; a
            // repeated name throws ArgumentException from Dictionary.Add.
            columnIndizes.Add(columnName, columnIndizes.Count);
        }
    }
}
