/*
 * Base for report messages. It stores the id, properties, type and level given to the constructor
 * and builds display text from them. ReportId joins typePrefix, the runtime class name and the id.
 * GetReportText asks StringParserService to resolve that composite key, with Properties filling
 * its placeholders.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.Services;
using DALDAREL.Core.Base.Services.StringParser;

namespace DALDAREL.Core.Base.Reporting {
    [Serializable]
    public abstract class AbstractReportable : IReportable {
        protected ReportLevel reportLevel;
        protected ReportType reportType;
        protected string reportId;
        protected Dictionary<string, string> properties;
        protected string typePrefix = "report:";

        protected AbstractReportable(string reportId, Dictionary<string, string> properties, ReportType reportType, ReportLevel reportLevel) {
            this.reportId = reportId;
            this.properties = properties;
            this.reportType = reportType;
            this.reportLevel = reportLevel;
        }

        public ReportType ReportType {
            get {
                return this.reportType;
            }
        }

        public ReportLevel ReportLevel {
            get {
                return this.reportLevel;
            }
        }

        public Dictionary<string, string> Properties {
            get {
                return this.properties;
            }
        }

        public string ReportId {
            get {
                // Example: a ServiceApiReport built with RegisterService yields
                // report:ServiceApiReport:RegisterService; a subclass can change the prefix
                // through typePrefix.
                return typePrefix + this.GetType().Name + ":" + this.reportId;
            }
        }

        public string GetReportText() {
            string result;

            try {
                StringParserService parser = new StringParserService();
                result = parser.Parse("$[" + this.ReportId + "]", this.Properties);    
            }
            catch (Exception e) {
                // A parser failure becomes readable text holding the report id and the error
                // message, instead of an exception.
                result = "Report error [" + this.ReportId + "]. " + e.Message;
            }

            return result;                                            
        }
    }
}
