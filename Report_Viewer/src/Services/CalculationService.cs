/*
 * Serves calculation results, result groups and chart configurations for the product and project
 * that the user picks. Prism events carry these picks into the service. Choosing a project swaps
 * the inherited CalculationResult for an entry from a caller-supplied dictionary keyed by project
 * id. Choosing a product records the id that the per-channel lookups use to pick a sub-result.
 * Each lookup combines or falls back to the project-wide groups and charts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Events;
using Report_Viewer.Calculation.ProductCalculation;
using Report_Viewer.Calculation.ProductCalculation.Charts;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Services
{
    public class CalculationService : AbstractCalculationService
    {
        /// <summary>
        /// Static, so every instance shares it; Update and Reset hand each product to it.
        /// </summary>
        private static readonly ChannelWiringFactory ChannelWiringFactory = new ChannelWiringFactory();
        /// <summary>
        /// Project results keyed by project id; the caller's dictionary is stored by reference and
        /// is read by project selection and the workspace listing.
        /// </summary>
        private readonly Dictionary<string, CalculationResult> _calculationResultDict;
        /// <summary>
        /// Project id to display name, used only to name workspace entries.
        /// </summary>
        private readonly Dictionary<string, string> _projectNameDictionary;

        /// <summary>
        /// Its Id picks the sub-result in GetCalculationResult, GetChartA and GetChartB.
        /// </summary>
        private ProductInfo _actualProduct;

        public CalculationService(
            IEventAggregator eventAggregator,
            Dictionary<string, CalculationResult> calculationResultDict,
            Dictionary<string, string> projectNameDictionary)
        {
            IEventAggregator evAggregator = eventAggregator;
            // Product and project picks reach this service only through these two subscriptions.
            evAggregator.GetEvent<CalcProductSelectedEvent>().Subscribe(OnCalcProductSelected);
            evAggregator.GetEvent<CalcProjectSelectionChangedEvent>().Subscribe(OnCalcProjectSelected);
            _calculationResultDict = calculationResultDict;
            _projectNameDictionary = projectNameDictionary;
        }

        public override void OnCalcProductSelected(CalcProductDTO calcProduct)
        {
            // A null payload keeps the previously selected product.
            if (calcProduct == null)
                return;
            _actualProduct = new ProductInfo(calcProduct.Id, calcProduct.Name);
        }

        private void OnCalcProjectSelected(CalcProjectSelectionPayload calcProject)
        {
            // An unknown project id keeps the previous CalculationResult instead of clearing it.
            if (_calculationResultDict.ContainsKey(calcProject.ProjectId))
                CalculationResult = _calculationResultDict[calcProject.ProjectId];
        }

        public List<ProjectAnalysisData> GetProjectAnalysisData()
        {
            // Only project-level results carry analysis data; a null or other result, or a null
            // list, yields a new empty list.
            var result = CalculationResult as ProjectLevelResult;
            return result == null
                ? new List<ProjectAnalysisData>()
                : (result.ProjectAnalysisDatas ?? new List<ProjectAnalysisData>());
        }

        public List<WorkspaceAnalysisData> GetWorkspaceAnalysisDatas()
        {
            // One entry per dictionary entry, in the dictionary's enumeration order.
            List<WorkspaceAnalysisData> workspaceAnalysisList = new List<WorkspaceAnalysisData>();
            foreach (KeyValuePair<string, CalculationResult> keyValue in _calculationResultDict)
            {

                var projectLevel = keyValue.Value as ProjectLevelResult;
                // Each chart is named after its project id's name; a project without data is
                // passed on without series so the viewer can name it as missing.
                var workspaceAnalysisData = projectLevel.WorkspaceAnalysisData ?? new WorkspaceAnalysisData();
                // Sets the name on the stored data object itself; ids absent from the name map get
                // an empty name.
                workspaceAnalysisData.Name = _projectNameDictionary.TryGetValue(keyValue.Key, out var name) ? name : string.Empty;
                workspaceAnalysisList.Add(workspaceAnalysisData);

            }

            return workspaceAnalysisList;
        }

        public override string DisplayName
        {
            get { return GetDisplayName(); }
        }

        private string GetDisplayName()
        {
            return "Product";
        }

        public ProductInfo ProductInfo { get { return default(ProductInfo); } }

        protected override bool CanCalculate()
        {
            // A null preset makes the ?. chain null, so calculation is also refused when no preset
            // is set.
            return !(CalculationModeScripts == null || CalculationPreset?.GlobalVariables.GlobalVariableValues == null || CalculationPreset.OperatingRanges == null);
        }

        protected override void AfterDoCalculate()
        {
        }

        public void UpdateCurrentCalcProductId(string calcProductId)
        {
        }

        public override void Reset(IList<CalcProductDTO> calcProducts)
        {
            // Applies Update to each product in order without clearing anything first.
            foreach (var calcProduct in calcProducts)
                Update(calcProduct);
        }

        public override void Update(CalcProductDTO calcProduct)
        {
            ChannelWiringFactory.Build(calcProduct);
        }

        public override void ResetCalcProductId()
        {
        }

        public override IList<ResultGroup> GetCalculationResult(int channelNumber)
        {
            if (CalculationResult == null)
                return new List<ResultGroup>();

            // Null entries are skipped and the first sub-result whose ResultId matches the product
            // id wins.
            var calcResult = CalculationResult.SubCalculationResults.FirstOrDefault(x => x != null && x.ResultId == _actualProduct.Id);

            if (calcResult == null)
                return new List<ResultGroup>();

            // The channel number becomes the string key, e.g. 3 becomes "3".
            var chNumberString = channelNumber.ToString();
            var chResults = calcResult.GetResultGroups(chNumberString).ToList();
            // Channel groups come first, then project-wide groups, e.g. 2 plus 1 gives 3 entries;
            // ToList makes a new list, so AddRange leaves the sub-result's own groups unchanged.
            chResults.AddRange(CalculationResult.ResultGroups);
            return chResults;
        }

        public override IChartConfiguration GetChartA(int channelNumber)
        {
            if (CalculationResult == null)
                return new NoChartConfiguration();

            var calcResult = CalculationResult.SubCalculationResults.FirstOrDefault(x => x != null && x.ResultId == _actualProduct.Id);

            if (calcResult == null)
                return new NoChartConfiguration();

            var chNumberString = channelNumber.ToString();
            var calcResultsTuple = calcResult.GetChartConfigurations(chNumberString);

            // Uses the channel's chart A unless its exact type is NoChartConfiguration, else the
            // project-wide ChartA; a subclass of NoChartConfiguration counts as a real chart.
            return calcResultsTuple.Item1.GetType() != typeof(NoChartConfiguration) ? calcResultsTuple.Item1 : CalculationResult.ChartA;
        }

        public override IChartConfiguration GetChartB(int channelNumber)
        {
            if (CalculationResult == null)
                return new NoChartConfiguration();

            var calcResult = CalculationResult.SubCalculationResults.FirstOrDefault(x => x != null && x.ResultId == _actualProduct.Id);

            if (calcResult == null)
                return new NoChartConfiguration();

            var chNumberString = channelNumber.ToString();
            var calcResultsTuple = calcResult.GetChartConfigurations(chNumberString);
            // Same rule as GetChartA, applied to the second tuple item and ChartB.
            return calcResultsTuple.Item2.GetType() != typeof(NoChartConfiguration) ? calcResultsTuple.Item2 : CalculationResult.ChartB;
        }
    }
}
