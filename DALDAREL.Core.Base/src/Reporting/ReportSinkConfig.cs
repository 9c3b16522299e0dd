/*
 * Sink configuration that keeps the sink class name under one AbstractConfig key; the constructor
 * stores an empty string so the key exists before anything sets it.
 */
using System;
using DALDAREL.Core.Base.Configuration;

namespace DALDAREL.Core.Base.Reporting {
    [Serializable]
    public class ReportSinkConfig : AbstractConfig {

        private const string KEY_REPORTSINK_CLASS = "ReportSinkClass";

        public ReportSinkConfig() {
            this[KEY_REPORTSINK_CLASS] = "";
        }

        public string ReportSinkClass {
            get {
                return (string)this[KEY_REPORTSINK_CLASS];
            }
            set {
                this[KEY_REPORTSINK_CLASS] = value;
            }
        }

    }
}
