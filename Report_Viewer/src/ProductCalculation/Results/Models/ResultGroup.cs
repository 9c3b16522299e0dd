using System;
using System.Collections.Generic;
using System.Linq;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    /// <summary>
    /// A named set of results at one level; its order is the order in which results were added.
    /// </summary>
    public class ResultGroup
    {
        public ResultGroupLevel ResultGroupLevel;

        /// <summary>
        /// Parameterless constructor for serializers; it leaves the name and level at their
        /// defaults.
        /// </summary>
        private ResultGroup()
        {
        }

        public ResultGroup(string name, ResultGroupLevel resultGroupLevel)
        {
            Name = name;
            ResultGroupLevel = resultGroupLevel;
        }

        [Obsolete("TODO HL: Remove. Replace with use of ResultGroupLevel.")]
        public ResultGroup(string name, bool isProductResult) :
            this(name, isProductResult ? ResultGroupLevel.Product : ResultGroupLevel.Channel)
        {
            ;
        }

        [Obsolete("TODO HL: Remove. Replace with use of ResultGroupLevel.")]
        public bool IsProductResult => this.ResultGroupLevel == ResultGroupLevel.Product;

        public string Name { get; set; }
        private List<AbstractResult> results = new List<AbstractResult>();
        /// <summary>
        /// The setter swaps the whole list, so references taken earlier from Results no longer see
        /// later Add calls.
        /// </summary>
        public List<AbstractResult> Results { get { return results; } set { results = value; } }

        public void Add(AbstractResult result)
        {
            results.Add(result);
        }

        /// <remarks>
        /// Any <see cref="Result"/> in any <see cref="ResultGroup"/> that has an
        /// <see cref="Result.HasSearchParameter">search criterion</see> is considered a <em>channel
        /// character</em>.
        /// 
        /// The actual value of this criterion is considered to not be of concern for determining
        /// channel characters.
        /// </remarks>
        /// <returns>
        /// An enumerable of <see cref="Results">results</see> that have a
        /// <see cref="Result.HasSearchParameter"/>.
        /// </returns>
        public IEnumerable<AbstractResult> GetResultsWithSearchCriterion()
        {
            // Deferred query: it is evaluated on each enumeration, so later changes to Results
            // show up.
            return this.Results.Where(x => x.HasSearchParameter);
        }

        public override string ToString()
        {
            return "ResultGroup " + Name + " (" + results.Count+"): " + string.Join(", ", results.Select(x=>x.Name));
        }
    }
}
