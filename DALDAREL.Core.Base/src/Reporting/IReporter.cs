namespace DALDAREL.Core.Base.Reporting
{
    /// <summary>
    /// Interface that defines the behavior for a reporter.
    /// </summary>
    public interface IReporter
    {
        #region Methods

        /// <summary>
        /// Hands one report to this reporter.
        /// </summary>
        void Report(IReportable reportable);
        #endregion
    }

    /// <summary>
    /// Each combination is its own value, not a set of flags, so the values cannot be combined
    /// bitwise.
    /// </summary>
    public enum ReportedTypes
    {
        All,
        Information,
        Waring,
        Error,
        InformationAndWarning,
        InformationAndError,
        WarningAndError
    };

}
