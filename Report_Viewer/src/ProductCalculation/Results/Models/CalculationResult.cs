using Report_Viewer.Calculation.ProductCalculation.Charts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DALDAREL.Gui.WPF;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    /// <summary>
    /// XmlSerializer only writes a derived type through an AbstractResult-typed member when that
    /// type is listed here, so a new result subclass needs its own XmlInclude.
    /// </summary>
    [XmlInclude(typeof(TtmResult)), XmlInclude(typeof(BlockDiagramResult)), XmlInclude(typeof(TextualResult)), XmlInclude(typeof(Result))]
    public abstract class AbstractResult
    {
        protected AbstractResult()
        {

        }

        protected AbstractResult(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public ResultStatus ResultStatus { get; set; }

        public abstract bool HasSearchParameter { get; }
    }

    [Serializable]
    [XmlInclude(typeof(ProjectLevelResult))]
    [XmlInclude(typeof(ProductLevelResult))]
    [XmlInclude(typeof(ChannelLevelResult))]
    public class CalculationResult 
    {
        /// <summary>
        /// Caps the nesting walked by the recursive lookups; a tree deeper than 100 levels or a
        /// cycle among sub results throws instead of overflowing the stack.
        /// </summary>
        private const int MaxRecursionDepth = 100;
        /// <summary>
        /// Each entry is an OrderId slot whose CalculationResult may still be null, so an id can be
        /// reserved before its result exists.
        /// </summary>
        private List<CalculationResultDict> _subCalculationResults = new List<CalculationResultDict>();
        
        /// <summary>
        /// Protected Standard-Constructor for Serialization
        /// </summary>
        protected CalculationResult()
        { }

        public CalculationResult(string resultId)
        {
            ResultGroups = new List<ResultGroup>();

            ResultId = resultId;
        }

        public string ResultId { get; set; }

        public IChartConfiguration ChartA { get; set; }

        public IChartConfiguration ChartB { get; set; }

        /// <summary>
        /// Builds a new list on every read, so adding to the returned list never changes this
        /// result; null slots appear as null items.
        /// </summary>
        public List<CalculationResult> SubCalculationResults
        {
            get
            {
                var list = new List<CalculationResult>();
                foreach (var item in _subCalculationResults)
                {
                    list.Add(item.CalculationResult);
                }
                return list;
            }
        }
        public List<CalculationResultDict> SubCalculationResultsDict
        {
            get { return _subCalculationResults; }
            set { _subCalculationResults = value; }
        }

        public List<ResultGroup> ResultGroups { get; set; }

        /// <summary>
        /// add resultGroup to ResultGroups
        /// </summary>
        /// <param name="resultGroup"></param>
        public void AddResultGroup(ResultGroup resultGroup)
        {
            ResultGroups.Add(resultGroup);
        }
        /// <summary>
        /// add calculationResult to SubCalculationResults
        /// </summary>
        /// <param name="calculationResult"></param>
        public void AddSubCalculationResult(CalculationResult calculationResult)
        {
            // The slot with this OrderId must already be in SubCalculationResultsDict: Single
            // throws when no slot or more than one slot matches. The call fills that slot and
            // never appends a new one.
            _subCalculationResults.Single(x => x.OrderId == calculationResult.ResultId).CalculationResult = calculationResult;
        }

        /// <summary>
        /// sub calculation result with given id. <br/>
        /// Sub calculation results are aggregated results of the calculation results contained in result groups with result group level PARALLEL_CHANNEL.<br/>
        /// E.g. for the aggregated result of a product.
        /// </summary>
        /// <param name="resultId">the result id by which the sub calculation result was added to the result.</param>
        /// <exception cref="ArgumentException"></exception>
        /// <returns></returns>
        public CalculationResult GetSubCalculationResult(string resultId)
        {

            // Checked first so an unknown id fails with a message naming both ids rather than the
            // bare exception from Single.
            if (_subCalculationResults.All(x=>x.OrderId != resultId))
            {
                throw new ArgumentException("A sub calculation result with id '" + resultId + "' does not exist at the level of calculation result with id '" + ResultId + "'.");
            }

            return _subCalculationResults.Single(x => x.OrderId == resultId).CalculationResult;
        }

        /// <summary>
        /// result groups of the calculation result with given result id. <br/>
        /// This result can either be an aggregate containing result groups from sub calculations or an actual calculation result at the level of a result group with Scope mode SINGLE or CHANNEL. <br/>
        /// E.g. for the aggregated result of a project, of a product or for the actual result of a single channel level calculation.
        /// </summary>
        /// <param name="resultId">the result id by which the result was added to the result.</param>
        /// <returns></returns>
        public IList<ResultGroup> GetResultGroups(string resultId)
        {
            // The lookup always returns something; when the id is not found anywhere it returns
            // this result's own id, which the check below uses as the "not found" signal.
            var aggregatedCalculationResult = GetAggregatedCalculationResultRecursively(resultId, 0);

            // An unknown id yields an empty list and no exception. When resultId equals this
            // ResultId, the own groups are returned.
            if (aggregatedCalculationResult.ResultId != resultId)
            {
                return new List<ResultGroup>(0);
            }

            return aggregatedCalculationResult.ResultGroups;
        }
        /// <summary>
        /// chart configurations of the calculation result with given result id<br/>
        /// This result can either be an aggregate containing result groups from sub calculations or an actual calculation result at the level of a result group with Scope mode SINGLE or <br/>
        /// E.g. for the aggregated result of a project, of a product or for the actual result of a single channel level calculation.
        /// </summary>
        /// <param name="resultId">the result id by which the result was added to the result.</param>
        /// <returns></returns>
        public Tuple<IChartConfiguration, IChartConfiguration> GetChartConfigurations(string resultId)
        {
            var aggregatedCalculationResult = GetAggregatedCalculationResultRecursively(resultId, 0);

            // An unknown id yields a pair of NoChartConfiguration values, not nulls.
            if (aggregatedCalculationResult.ResultId != resultId)
            {
                return new Tuple<IChartConfiguration, IChartConfiguration>(new NoChartConfiguration(), new NoChartConfiguration());
            }

            return new Tuple<IChartConfiguration, IChartConfiguration>(aggregatedCalculationResult.ChartA, aggregatedCalculationResult.ChartB);
        }

        /// <summary>
        /// Depth-first search for resultId. On the way back up, each ancestor's result groups are
        /// appended after the groups of the match, and the ancestor's charts replace the match's
        /// charts unless the ancestor's chart is a NoChartConfiguration. The nearest ancestor is
        /// applied first, so the topmost ancestor with a real chart wins.
        /// </summary>
        private AggregatedCalculationResult GetAggregatedCalculationResultRecursively(string resultId, int depth)
        {
            var currentDepth = depth + 1;

            if (currentDepth > MaxRecursionDepth)
            {
                throw new ArgumentException("Possible endless recursion detected during result aggregation.");
            }

            // Exact match, ordinal and case-sensitive. If a null resultId meets a null ResultId,
            // that also counts as a match.
            if (resultId == ResultId)
            {
                return new AggregatedCalculationResult(resultId, ChartA, ChartB, ResultGroups);
            }

            foreach (var subCalculationResult in SubCalculationResults.Where(x => x != null))
            {
                // Null slots in SubCalculationResults are skipped.
                var aggregatedSubCalculationResult = subCalculationResult.GetAggregatedCalculationResultRecursively(resultId, currentDepth);

                if (aggregatedSubCalculationResult.ResultId == resultId)
                {
                    aggregatedSubCalculationResult.Replace(ChartA, ChartB);
                    aggregatedSubCalculationResult.AddResultGroups(ResultGroups);
                    return aggregatedSubCalculationResult;
                }
            }

            // Returning this result's own id tells the caller that the search failed in this
            // branch.
            return new AggregatedCalculationResult(ResultId, ChartA, ChartB, ResultGroups);
        }

        /// <summary>
        /// Get or create <see cref="Result"/> of given <see cref="ResultGroup"/> with given <see cref="ResultGroupLevel"/>.
        /// If ResultGroup does not exists, it will be added automatically to <see cref="ResultGroups"/>.
        /// If Result does not exists, it will be added automatically to <see cref="ResultGroup.Results"/>.
        /// </summary>
        /// <param name="resultGroupName"></param>
        /// <param name="resultName"></param>
        /// <param name="resultGroupLevel"></param>
        /// <returns></returns>
        public Result CreateOrGetResult(string resultGroupName, string resultName, ResultGroupLevel resultGroupLevel)
        {
            // SingleOrDefault throws when two groups share a name, so group names must be unique.
            var resultGroup = ResultGroups.SingleOrDefault(x => x.Name == resultGroupName);

            if (resultGroup == null)
            {
                resultGroup = new ResultGroup(resultGroupName, resultGroupLevel);
                ResultGroups.Add(resultGroup);
            }

            // If a result with this name exists but is of another AbstractResult type, the cast
            // gives null and a second Result with the same name is added. Later SingleOrDefault
            // lookups by that name then throw.
            var result = resultGroup.Results.SingleOrDefault(x => x.Name == resultName) as Result;
            if (result == null)
            {
                result = new Result(resultName);
                resultGroup.Add(result);
            }

            return result;
        }

        /// <summary>
        /// Get or create <see cref="TextualResult"/> of given <see cref="ResultGroup"/> with given <see cref="ResultGroupLevel"/>.
        /// If ResultGroup does not exists, it will be added automatically to <see cref="ResultGroups"/>.
        /// If TextualResult does not exists, it will be added automatically to <see cref="ResultGroup.Results"/>.
        /// </summary>
        /// <param name="resultGroupName"></param>
        /// <param name="resultName"></param>
        /// <param name="resultGroupLevel"></param>
        /// <returns></returns>
        public TextualResult CreateOrGetTextualResult(string resultGroupName, string resultName, ResultGroupLevel resultGroupLevel)
        {
            var resultGroup = ResultGroups.SingleOrDefault(x => x.Name == resultGroupName);

            if (resultGroup == null)
            {
                resultGroup = new ResultGroup(resultGroupName, resultGroupLevel);
                ResultGroups.Add(resultGroup);
            }

            // Same rule as for Result: a same-named result of another type leads to a duplicate
            // name.
            var result = resultGroup.Results.SingleOrDefault(x => x.Name == resultName) as TextualResult;
            if (result == null)
            {
                result = new TextualResult(resultName);
                resultGroup.Add(result);
            }

            return result;
        }

        public override string ToString()
        {
            return string.Format("CalculationResult {0}: ResultGroup Count={1}, SubCalculationResult Count={2}, ChartA={3}, ChartB={4}", 
                                 ResultId,
                                 ResultGroups?.Count, 
                                 SubCalculationResults?.Count,
                                 ChartA?.GetType(), 
                                 ChartB?.GetType());
        }

        public Result Get(string resultGroupName, string resultName)
        {
           var resultGroup = ResultGroups.SingleOrDefault(x => x.Name == resultGroupName);

            if (resultGroup == null)
            {
                // The message joins the text with no separators, for example
                // "resultGroupNameXresultGroupNamesA, B".
                throw new Exception("resultGroupName" + resultGroupName 
                                 + "resultGroupNames" + string.Join(", ", ResultGroups.Select(x => x.Name)));
            }

            var result = resultGroup.Results.SingleOrDefault(x => x.Name == resultName) as Result;
            if (result == null)
            {
                throw new Exception("resultName" + resultName
                                 + "resultGroupName" + resultGroupName
                                 + "resultNames" + string.Join(", ", resultGroup.Results.Select(x => x.Name)));
            }

            return result;
        }

        public bool Has(string resultGroupName, string resultName)
        {
            // Unlike Get, this ignores the type of the result, so it can return true when Get
            // would throw.
            return ResultGroups.Any(x => x.Name == resultGroupName && 
                                         x.Results.Any(r => r.Name == resultName)); 
        }

        /// <summary>
        /// Returns the worst <see cref="ResultStatus"/> of the calculation itself and all of its sub calculations
        /// </summary>
        /// <returns></returns>
        public ResultStatus GetWorstResultStatus()
        {
            return GetWorstResultStatusRecursively(0);
        }

        private ResultStatus GetWorstResultStatusRecursively(int depth)
        {
            var currentDepth = depth + 1;

            if (currentDepth > MaxRecursionDepth)
            {
                throw new ArgumentException("Possible endless recursion detected during result finding worst ResultStatus.");
            }

            var allResults = ResultGroups.SelectMany(x => x.Results).ToArray();
            // Relies on the declared order of the ResultStatus values: Max picks the one declared
            // last. An empty collection counts as Ok.
            var ownStatus = allResults.Any() ? allResults.Max(x => x.ResultStatus) : ResultStatus.Ok;

            // Null sub result slots are skipped.
            var allSubCalculations = SubCalculationResults.Any(x => x != null) ? SubCalculationResults.Where(x => x != null).Select(x => x.GetWorstResultStatusRecursively(currentDepth)).Max() : ResultStatus.Ok;

            return new[] { ownStatus, allSubCalculations }.Max();
        }

        private class AggregatedCalculationResult
        {
            public string ResultId { get; private set; }

            public IChartConfiguration ChartA { get; private set; }

            public IChartConfiguration ChartB { get; private set; }

            public List<ResultGroup> ResultGroups { get; private set; }

            public AggregatedCalculationResult(string resultId, IChartConfiguration chartA, IChartConfiguration chartB, IEnumerable<ResultGroup> resultGroups)
            {
                ResultId = resultId;
                ChartA = chartA;
                ChartB = chartB;
                // Copies the list, so AddResultGroups never changes the ResultGroups list of the
                // source CalculationResult.
                ResultGroups = new List<ResultGroup>(resultGroups);
            }
            public void Replace(IChartConfiguration chartA, IChartConfiguration chartB)
            {
                if (!(chartA is NoChartConfiguration))
                {
                    ChartA = chartA;
                }
                if (!(chartB is NoChartConfiguration))
                {
                    ChartB = chartB;
                }
            }
            public void AddResultGroups(IEnumerable<ResultGroup> resultGroups)
            {
                ResultGroups.AddRange(resultGroups);
            }
        }
    }

    /// <summary>
    /// to have the possibility to insert null values for some dicts we need to be able to recognize empty dicts by having a resultID
    /// </summary>
    [Serializable]
    public class CalculationResultDict
    {
        private CalculationResultDict()
        {

        }
        public CalculationResultDict(string orderId, CalculationResult result)
        {
            OrderId = orderId;
            CalculationResult = result;
        }
        public string OrderId { get; set; }
        public CalculationResult CalculationResult { get; set; }
    }
}
