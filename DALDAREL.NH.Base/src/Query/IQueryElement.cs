using System.Collections.Generic;

namespace DALDAREL.NH.Base.Query
{
    /// <summary>
    /// Marker of the elements a QueryDefinition is built from.
    /// </summary>
    public interface IQueryElement
    {
    }

    /// <summary>
    /// This interface is used to combine Expressions in one query
    /// </summary>
    public interface ISubQueryContainer<DT> : ISubQueryElement
        where DT : class
    {
        /// <summary>
        /// Add a Query Element 
        /// </summary>
        /// <param name="queryElement">QueryElement</param>
        /// <returns>Generic Element</returns>
        DT Add(IQueryElement queryElement);
    }

    /// <summary>
    /// This interface is used to Object which contain one SubQuery Element
    /// </summary>
    public interface ISubQueryElement : IQueryElement
    {
        /// <summary>
        /// Gets the SubQueryElement
        /// </summary>
        List<IQueryElement> SubQueryElements { get; }
    }
}
