#region

using System.Collections;
using DALDAREL.Core.Base.Reporting;

#endregion

namespace DALDAREL.Core.Base.Services.Reporting {
    /// <summary>
    /// Standard report service interface.
    /// This interface is used to create report services that register
    /// on the in-memory configuration structure the objects that want to be information
    /// sinks. For example if we want to do both log4net logging and report serialization,
    /// objects that are certain type of objects will register to this service
    /// as requesting it.
    /// </summary>
    public interface IStandardReportService : IReporter {
        //registered report objects

        /// <summary>
        /// Gets the event sinks collection.
        /// Events sinks are the objects that are
        /// going to work as information sinks [the service acting as the source].
        /// </summary>
        /// <value>The event sinks collection .</value>
        ArrayList EventSinks { get; }

        /// <summary>
        /// Gets the report sinks, via the configuration manager service
        /// and caches them for the future.
        /// </summary>
        /// <param name="configTreePath">
        /// The in-memory config entry to scan for registered event sinks.
        /// </param>
        void RegisterReportSinks(string configTreePath);
    }
}
