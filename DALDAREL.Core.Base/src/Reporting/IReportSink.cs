namespace DALDAREL.Core.Base.Reporting
{
    /// <summary>
    /// Interface that defines the behavior for a reportsink.
    /// </summary>
    public interface IReportSink : IReporter
    {
        #region Methods
        void Initialize(ReportSinkConfig config);
        #endregion

        #region Public Properties
        /// <summary>
        /// Filters that decide which reports this sink accepts.
        /// </summary>
        ReportLevel ReportedLevel { get; set; }
        string MatchesRegularExpression { get; set; }
        ReportedTypes ReportedTypes { get; set; }
        #endregion
    }
}
