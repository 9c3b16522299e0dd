/*
 * Creates the view models of the calculation workspace, project, product, channel, TTM and
 * analysis screens. Callers therefore obtain them here rather than constructing them directly.
 * Most methods take only the ids or data transfer objects that the new view model is scoped to.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.LoadlistManager;
using Report_Viewer.Calculation.ProductCalculation;
using Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration;
using Report_Viewer.Calculation.ProductCalculation.ChannelManager;
using Report_Viewer.Calculation.ProductCalculation.Results;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using Report_Viewer.Calculation.ProjectAnalysis;
using Report_Viewer.Calculation.Ttm;
using Report_Viewer.Calculation.WorkspaceAnalysis;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.Services
{
    public interface IViewModelFactory
    {
        CalcWorkspaceViewModel CreateCalcWorkspaceViewModel(string workspaceId);

        LoadlistManagerViewModel CreateLoadlistManagerViewModel();

        CalcWorkspaceDetailsViewModel CreateCalcWorkspaceDetailsViewModel(string workspaceId);

        CalcProjectDetailsViewModel CreateCalcProjectDetailsViewModel();
        /// <summary>
        /// The bool sets whether the created product calculation view model is read-only.
        /// </summary>
        ProductCalculationViewModel CreateProductCalculationViewModel(string calculation, bool readOnly);
        /// <summary>
        /// Produces one view model per result group passed in.
        /// </summary>
        List<ResultGroupViewModel> CreateResultGroupViewModels(IList<ResultGroup> resultGroups);
        /// <summary>
        /// Passes in a local event aggregator and a calculation service, so the channel definition
        /// view models share them with the caller instead of using separate instances.
        /// </summary>
        List<ChannelDefinitionViewModel> CreateChannelDefinitionViewModels(IEventAggregator localEventAggregator, AbstractCalculationService calculationService, string projectId, string productId);
        ChannelManagerViewModel CreateChannelManagerViewModel(string projectId, string productId);
        /// <summary>
        /// Needs both the load definition and the channel definition to build one channel
        /// configuration.
        /// </summary>
        ChannelConfigurationViewModel CreateChannelConfigurationViewModel(LoadDefinitionDTO channelDefinitionLoadDefinition, ChannelDefinitionDTO channelDefinition);
        /// <summary>
        /// Takes the scenario names to list for TTM simulation.
        /// </summary>
        TTMSimulationListViewModel CreateTtmSimulationListViewModel(List<string> scenarios );
        /// <summary>
        /// Takes the same kind of scenario list, plus the project id the scenarios belong to.
        /// </summary>
        ScenarioManagerViewModel CreateScenarioManagerViewModel(List<string> scenarios, string projectId);
        WorkspaceAnalysisViewModel CreateWorkspaceAnalysisViewModel();
        ProjectAnalysisViewModel CreateProjectAnalysisViewModel();
    }
}
