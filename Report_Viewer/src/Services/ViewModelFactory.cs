/*
 * Builds the application's view models from one set of imported report data. The constructor
 * creates the shared services once: a calculation service fed with the workspace's results and a
 * project id-to-name map, a report query service over the projects and files, and a file service.
 * Every Create method passes these same instances, with the shared event aggregator and dialog
 * utility, to the view models it builds, and several also receive the factory itself so they can
 * create further view models. Channel listings are read straight from the imported project list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation.Ttm;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;
using Report_Viewer.Calculation.LoadlistManager;
using Report_Viewer.Calculation.ProductCalculation;
using Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration;
using Report_Viewer.Calculation.ProductCalculation.ChannelManager;
using Report_Viewer.Calculation.ProductCalculation.Charts;
using Report_Viewer.Calculation.ProductCalculation.Results;
using Report_Viewer.Calculation.ProjectAnalysis;
using Report_Viewer.Calculation.WorkspaceAnalysis;
using Report_Viewer.Calculation.BlockDiagram;
using Models = Report_Viewer.Calculation.ProductCalculation.Results.Models;

namespace Report_Viewer.Calculation.Services
{
    public class ViewModelFactory : IViewModelFactory
    {
        private readonly ICalculationQueryService _queryService;
        private readonly IEventAggregator _eventAggregator;
        private readonly AbstractCalculationService _calculationService;
        /// <summary>
        /// Uses the shared DialogUtility instance rather than one passed in, so all view models
        /// from this factory show dialogs through it.
        /// </summary>
        private readonly IDialogUtility _dialogUtility = DialogUtility.Instance;
        private readonly IFileService _fileService;
        private readonly List<CalcProjectReportDTO> _calcProjects;
        private readonly Dictionary<string, byte[]> _topologyImageDictionary;
        private readonly string _workspaceName;

        public ViewModelFactory(ImportData importData, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            DisclaimerPath = importData.DisclaimerPath;
            _topologyImageDictionary = importData.TopologyImageDictionary;
            _calcProjects = importData.WorkspaceModel.Projects;

            _fileService = new FileService();

            Dictionary<string, string> calcProjectNames = new Dictionary<string, string>();
            // Dictionary.Add throws ArgumentException if two imported projects share an Id, so
            // construction fails on duplicate ids.
            importData.WorkspaceModel.Projects.ForEach(x=> calcProjectNames.Add(x.Id,x.Name));

            _calculationService =
                new CalculationService(_eventAggregator,
                    importData.WorkspaceModel.GetCalculationResultsDict(),
                    calcProjectNames);
            _queryService = new ReportQueryService(importData.WorkspaceModel.Projects,importData.FilesOverviewDict,_topologyImageDictionary,importData.FilesDict);
            _workspaceName = importData.WorkspaceModel.WorkspaceName;
        }

        public string DisclaimerPath { get; set; }
        public IEventAggregator EventAggregator => _eventAggregator;

        public CalcWorkspaceViewModel CreateCalcWorkspaceViewModel(string workspaceId)
        {
            return new CalcWorkspaceViewModel(_workspaceName, workspaceId, _eventAggregator, _dialogUtility, this);
        }

        public LoadlistManagerViewModel CreateLoadlistManagerViewModel()
        {
            return new LoadlistManagerViewModel(_queryService, _dialogUtility, _eventAggregator);
        }

        public CalcWorkspaceDetailsViewModel CreateCalcWorkspaceDetailsViewModel(string workspaceId)
        {
            return new CalcWorkspaceDetailsViewModel(workspaceId, _eventAggregator, _queryService, _dialogUtility,
                this, _fileService);
        }

        public CalcProjectDetailsViewModel CreateCalcProjectDetailsViewModel()
        {
            return new CalcProjectDetailsViewModel(_eventAggregator, _queryService, _dialogUtility,
                _calculationService, this, _fileService);
        }

        public ProductCalculationViewModel CreateProductCalculationViewModel(string calculation, bool b)
        {
            var resultsViewModel = new ResultsViewModel(_eventAggregator, _calculationService, this,
                _queryService);
            resultsViewModel.Refresh();

            // Gets the shared aggregator plus a fresh EventAggregator of its own, so events
            // published on the second reach only subscribers holding that instance.
            var channelWiringCalcViewModel = new ChannelWiringCalcViewModel(_eventAggregator,new EventAggregator(),this,
                _calculationService,_dialogUtility,_queryService as ReportQueryService
                );
            var calculationParametersViewModel = new CalculationParametersViewModel(_eventAggregator, _queryService);

            return new ProductCalculationViewModel(_eventAggregator,
                channelWiringCalcViewModel,
                new ChartConfigurationViewModel("Chart A", _calculationService, true),
                resultsViewModel,
                new ChartConfigurationViewModel("Chart B", _calculationService, false),
                calculationParametersViewModel,
                _calculationService,
                this,
                _dialogUtility,
                _queryService,
                new BlockDiagramViewModel(_queryService as ReportQueryService));
        }

        /// <summary>
        /// Splits result groups into three titled sections, ordered channel, product, project.
        /// Channel groups named TTM Result or BlockDiagram and the product group named Kilis Result
        /// are left out, and groups of any other level are not listed.
        /// </summary>
        public List<ResultGroupViewModel> CreateResultGroupViewModels(IList<Models.ResultGroup> resultGroups)
        {
            var channelGroups = CreateResultGroupViewModels("Channel Results:",
                resultGroups.Where(x => x.ResultGroupLevel == Models.ResultGroupLevel.Channel && x.Name != "TTM Result" && x.Name != "BlockDiagram"));
            var productGroups = CreateResultGroupViewModels("Product Results:",
                resultGroups.Where(x => x.ResultGroupLevel == Models.ResultGroupLevel.Product && x.Name != "Kilis Result"));
            var projectGroups = CreateResultGroupViewModels("Project Results:",
                resultGroups.Where(x => x.ResultGroupLevel == Models.ResultGroupLevel.Project));

            var returnGroups = new List<ResultGroupViewModel>();
            returnGroups.AddRange(channelGroups);
            returnGroups.AddRange(productGroups);
            returnGroups.AddRange(projectGroups);
            return returnGroups;
        }

        /// <summary>
        /// Lists a product's channels for read-only display: each primary channel, one with no
        /// ParallelPrimaryChannelNumber, is followed directly by the channels naming it as primary.
        /// First throws InvalidOperationException when the project or product id is missing.
        /// Example: primary 1 of type Parallel with secondaries 2 and 3, then primary 4, gives [1,
        /// 2, 3, 4], where 2 points back to 1, 3 back to 2, and 1's FirstSecondary is 2.
        /// </summary>
        public List<ChannelDefinitionViewModel> CreateChannelDefinitionViewModels(IEventAggregator localEventAggregator
            , AbstractCalculationService calculationService
            , string projectId
            , string productId)
        {
            var channelDefinitionViewModels = new List<ChannelDefinitionViewModel>();
            var currentChannelDefs = _calcProjects.First(x => x.Id == projectId).Products.First(x => x.Id == productId)
                .ChannelWiringChannelDefinitions;
            foreach (var channelDefinition in currentChannelDefs.Where(x =>
                x.ParallelPrimaryChannelNumber == null))
            {
                var parallels = currentChannelDefs.Where(x =>
                        channelDefinition.ChannelNumber == x.ParallelPrimaryChannelNumber)
                    .ToList();

                // The primary receives the count of its secondaries even when they are not listed
                // below.
                var channelDefinitionViewModel = new ChannelDefinitionViewModel(
                    localEventAggregator , this , calculationService , 0 , _dialogUtility
                    , channelDefinition , parallels.Count , currentChannelDefs
                ) { IsReadOnly = true };
                channelDefinitionViewModels.Add(channelDefinitionViewModel);
                // Secondaries are added only when the primary's wiring type is Parallel; otherwise
                // channels naming it as primary do not appear in the result.
                if (channelDefinition.ChannelWiringType == ChannelWiringType.Parallel)
                {
                    ChannelDefinitionViewModel previousChannel = channelDefinitionViewModel;
                    foreach (var parallelChannel in parallels)
                    {
                        var parallelChannelDefinitionViewModel = new ChannelDefinitionViewModel(
                            localEventAggregator , this , calculationService , 0 , _dialogUtility
                            , parallelChannel , 0 , currentChannelDefs
                        )
                        {
                            IsReadOnly = true
                            ,PreviousChannel = previousChannel
                        };
                        // Only the first secondary in order becomes FirstSecondary; later ones are
                        // reached through the PreviousChannel chain.
                        if (channelDefinitionViewModel.FirstSecondary == null)
                        {
                            channelDefinitionViewModel.FirstSecondary = parallelChannelDefinitionViewModel;
                        }

                        channelDefinitionViewModels.Add(parallelChannelDefinitionViewModel);
                        previousChannel = parallelChannelDefinitionViewModel;
                    }
                }
            }
            
            return channelDefinitionViewModels;
        }

        /// <summary>
        /// The int is compared against the nullable field, so channels without a primary never
        /// match.
        /// </summary>
        private List<ChannelDefinitionDTO> GetParallels(List<ChannelDefinitionDTO> channels,int channelNumber)
        {
            return channels.Where(x =>
                    x.ParallelPrimaryChannelNumber == channelNumber)
                .ToList();
        }

        /// <summary>
        /// Builds one manager entry for every channel definition, primaries and secondaries alike,
        /// each with its own list of secondaries, empty for channels nobody names as primary.
        /// </summary>
        public ChannelManagerViewModel CreateChannelManagerViewModel(string projectId, string productId)
        {
            var channelDefinitions = _calcProjects.First(x => x.Id == projectId).Products
                .First(x => x.Id == productId)
                .ChannelWiringChannelDefinitions;

            var channelDefinitionManagerViewModels = channelDefinitions.Select(channelDefinition =>
                new ChannelDefinitionManagerViewModel(this, _eventAggregator, 
                    channelDefinition.ChannelNumber, _calculationService, _dialogUtility, true,
                    channelDefinitions.First(y => y.ChannelNumber == channelDefinition.ChannelNumber),
                    GetParallels(channelDefinitions,channelDefinition.ChannelNumber))).ToList();
            return new ChannelManagerViewModel(_eventAggregator, channelDefinitionManagerViewModels);
        }

        /// <summary>
        /// The same channel definition and load definition go both to the configuration factory and
        /// to the view model it serves.
        /// </summary>
        public ChannelConfigurationViewModel CreateChannelConfigurationViewModel(LoadDefinitionDTO channelDefinitionLoadDefinition, ChannelDefinitionDTO channelDefinition)
        {
            var channelConfigurationViewModelsFactory =
                new ChannelConfigurationViewModelsFactory(_dialogUtility, _queryService, null, channelDefinition, null, _topologyImageDictionary, channelDefinitionLoadDefinition);
            return new ChannelConfigurationViewModel(channelDefinition, channelConfigurationViewModelsFactory, _dialogUtility, this, true, channelDefinitionLoadDefinition);
        }


        public TTMSimulationListViewModel CreateTtmSimulationListViewModel(List<string> scenarios)
        {
            // One item per scenario name, kept in the given order.
            var itemViewModels = scenarios.Select(x => new TtmSimulationItemViewModel(x)).ToList();
            return new TTMSimulationListViewModel(itemViewModels);
        }

        public ScenarioManagerViewModel CreateScenarioManagerViewModel(List<string> scenarios, string projectId)
        {
            return new ScenarioManagerViewModel(scenarios,projectId,_queryService,_dialogUtility);
        }

        public WorkspaceAnalysisViewModel CreateWorkspaceAnalysisViewModel()
        {
            // The cast always succeeds since the constructor only assigns a CalculationService to
            // _calculationService.
            var calcService = _calculationService as CalculationService;
            return new WorkspaceAnalysisViewModel(calcService.GetWorkspaceAnalysisDatas(),_dialogUtility);
        }

        public ProjectAnalysisViewModel CreateProjectAnalysisViewModel()
        {
            var calcService = _calculationService as CalculationService;
            // ProjectAnalysisViewModel runs Update in its constructor, so empty analysis data
            // shows its dialog as soon as this is called.
            var analysisDatas = calcService.GetProjectAnalysisData();
            return new ProjectAnalysisViewModel(_dialogUtility, analysisDatas);
        }

        /// <summary>
        /// Wraps each group in order and puts the title only on the first, so it acts as the
        /// section header; an empty section yields an empty list and no title.
        /// </summary>
        private List<ResultGroupViewModel> CreateResultGroupViewModels(string title,
            IEnumerable<Models.ResultGroup> resultGroups)
        {
            List<ResultGroupViewModel> groupViewModels = new List<ResultGroupViewModel>();
            foreach (var resultGroup in resultGroups)
            {
                ResultGroupViewModel groupViewModel = new ResultGroupViewModel(resultGroup);

                groupViewModels.Add(groupViewModel);
            }
            if(groupViewModels.Any())
                groupViewModels.First().ResultsTitle = title;

            return groupViewModels;
        }
    }
}
