/*
 * Base for report sinks. Subclasses supply Report and Initialize, while the filter properties
 * start at ReportLevel.User, an empty pattern and ReportedTypes.All until something sets them.
 */
using DALDAREL.Core.Base.Reporting;
using DALDAREL.Core.Base.Environment;

namespace DALDAREL.Core.Base.Reporting {
    public abstract class AbstractReportSink : IReportSink, IReporter {

        #region IReportSink Implementation ....

        public abstract void Report(IReportable reportable);

        public abstract void Initialize(ReportSinkConfig config);

        public ReportLevel ReportedLevel {
            get;
            set;
        } = ReportLevel.User;

        public string MatchesRegularExpression {
            get;
            set;
        } = "";

        public ReportedTypes ReportedTypes {
            get;
            set;
        } = ReportedTypes.All;

        #endregion
    }
}
