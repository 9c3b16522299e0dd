using System;
using System.Collections.Generic;
using System.Linq;
using DALRITRO.Documents.Domain;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.Services;

namespace Report_Viewer.Calculation.Services
{
    /// <summary>
    /// Answers queries from lists and dictionaries passed in at construction. Most lookups use
    /// First or Single, so an unknown project id throws InvalidOperationException instead of
    /// returning null.
    /// </summary>
    public class ReportQueryService : ICalculationQueryService
    {
        private readonly IList<CalcProjectReportDTO> _calcProjectDtos;
        private readonly IDictionary<string, IList<CalcProjectDocumentOverviewDTO>> _documentsDict;
        private readonly IDictionary<string, byte[]> _topologyImageDict;
        private readonly Dictionary<string, List<BlobDTO>> _dictionary;

        public ReportQueryService(IList<CalcProjectReportDTO> calProjects, IDictionary<string, IList<CalcProjectDocumentOverviewDTO>> documentsDict, IDictionary<string, byte[]> topologyImageDict, Dictionary<string, List<BlobDTO>> filesDict)
        {
            _dictionary = filesDict;
            _topologyImageDict = topologyImageDict;
            _documentsDict = documentsDict;
            _calcProjectDtos = calProjects;
        }

        public CalculationPresetDTO GetCalculationPreset(string calcProjectId)
        {
            var globalVariables = _calcProjectDtos.First(x => x.Id == calcProjectId).GlobalVariableValues;
            var opRanges = _calcProjectDtos.First(x => x.Id == calcProjectId).OperatingRanges;
            return new CalculationPresetDTO
            {
                GlobalVariables = new GlobalVariablesDTO(globalVariables),
                OperatingRanges = opRanges
            };
        }

        public List<string> GetTtmsOfChannel(string projectId, string productId, int channelNumber)
        {
            // Matches by substring, not equality: a mapping id holding "P1_1" also matches "P1_10"
            // or "AP1_1", so channel 1 of P1 can pick up files of other channels or products.
            // Single throws unless exactly one project has this id.
            return _calcProjectDtos.Single(x => x.Id == projectId).TtmFileMapping.Where(
                x => x.ProductIds.Any(y => y.Contains(productId + "_" + channelNumber))).ToList().Select(x => x.FileName).ToList();
        }

        /// <summary>
        /// Ids with no scenario data are dropped silently rather than throwing, so the result can
        /// hold fewer entries than were asked for.
        /// </summary>
        public Dictionary<string, ScenarioDTO> GetScenarios(List<string> scenarioIds, string projectId)
        {
            return _calcProjectDtos.Single(x => x.Id == projectId).TtmData.Where(x => scenarioIds.Contains(x.Key)).ToDictionary(keyValuePair => keyValuePair.Key, keyValuePair => keyValuePair.Value.MapSecondaries());
        }

        public List<ItCurveChannelDTO> GetItCurveForScenario(string scenarioDTOId, string projectId)
        {
            // The indexer throws KeyNotFoundException when the scenario has no curve entry.
            return _calcProjectDtos.Single(x => x.Id == projectId).ScenarioItCurveChannels[scenarioDTOId];
        }

        public byte[] GetFullSizeImageOfTopology(Topology topology)
        {
            // Images are keyed by the topology's string form plus "_FullSizeImage". A missing
            // image gives null, not an exception.
            return _topologyImageDict.ContainsKey(topology + "_FullSizeImage") ? _topologyImageDict[topology + "_FullSizeImage"] : null;
        }

        public CalcProjectSettingsDTO GetCalcProjectSettings(string calcProjectId)
        {
            var calProject = _calcProjectDtos.First(x => x.Id == calcProjectId);
            return new CalcProjectSettingsDTO
            {
                OperatingRanges = calProject.OperatingRanges,
                GlobalVariableValues = calProject.GlobalVariableValues
            };
        }

        /// <summary>
        /// The workspace id is not used; every held project is returned.
        /// </summary>
        public IEnumerable<CalcProjectOverviewDTO> GetCalcProjects(string calcWorkspaceId)
        {
            return _calcProjectDtos.Select(x => x.CalcProjectOverview).ToList();
        }

        public IEnumerable<CalcProductDTO> GetCalcProducts(string calcProjectId)
        {
            return _calcProjectDtos.First(x => x.Id == calcProjectId).Products;
        }

        public IEnumerable<CalcProjectDocumentOverviewDTO> GetCalcProjectDocumentsOverview(string calcProjectId)
        {
            // Project and workspace ids look up the same dictionary, and an unknown id gives a new
            // empty list, not null.
            if (_documentsDict.ContainsKey(calcProjectId))
                return _documentsDict[calcProjectId];
            return new List<CalcProjectDocumentOverviewDTO>();
        }

        public IList<CalcProjectDocumentOverviewDTO> GetCalcWorkspaceDocumentsOverview(string calcWorkspaceId)
        {
            if (_documentsDict.ContainsKey(calcWorkspaceId))
                return _documentsDict[calcWorkspaceId];
            return new List<CalcProjectDocumentOverviewDTO>();
        }

        public List<LoadlistItemDetailDTO> GetDetailLoadlistOfCalcProject(string calcProjectId)
        {
            var calcProject = _calcProjectDtos.First(x => x.Id == calcProjectId);
            var detailLl = calcProject.LoadlistItems;
            // Every product is checked against every item, so a later product overwrites an
            // earlier one's assignment for the same item. The items are changed in place on the
            // held project, so the assignment stays for later calls, and items no product claims
            // keep whatever value they already had.
            foreach (var product in calcProject.Products)
                foreach (var loadlistItemDetailDTO in detailLl)
                {
                    var correspondingProduct = product.AssignedLoadlistItems.FirstOrDefault(x => x.LoadListItem.Id == loadlistItemDetailDTO.Id);
                    if (correspondingProduct != null)
                    {
                        loadlistItemDetailDTO.AssignedProduct = new ProductInfo(product.Id, product.Name);
                        loadlistItemDetailDTO.ChannelNumber = correspondingProduct.ChannelNumber;
                    }
                }
            return detailLl;
        }

        public List<CalcProductBomDTO> GetProductsForBom(string projectId)
        {
            return _calcProjectDtos.First(x => x.Id == projectId).ProductsBomDtos;
        }

        public BlobDTO GetZthCurve(string productId)
        {
            // Returns the first blob with this id across all file lists, so if an id occurs in
            // more than one list, dictionary enumeration order decides which blob is returned.
            // Returns null when none matches.
            foreach (var files in _dictionary)
            foreach (var file in files.Value)
                if (file.Id == productId)
                    return file;

            return null;
        }

        public List<BlockDiagramChannelDTO> GetProductBlockDiagram(string productId, string projectId)
        {
            // First throws when the project, or a block diagram for the product, is missing.
            return _calcProjectDtos.First(x => x.Id == projectId).BlockDiagramsData.First(x => x.CalcProduct == productId).Channels;
        }

        public List<CalcParameterValueDTO> GetCalcProductParameterValues(string projectId, string calcProductId)
        {
            return _calcProjectDtos.First(x => x.Id == projectId).Products.First(x => x.Id == calcProductId).ProductParameters;
        }

        public List<CalcParameterValueDTO> GetCalcChannelParameterValues(string projectId, string calcProductId, int channelNumber)
        {
            var product = _calcProjectDtos.First(x => x.Id == projectId).Products.First(x => x.Id == calcProductId);
            // An absent channel and a channel mapped to null both give an empty list, so callers
            // never get null.
            if (product.ChannelParameters.ContainsKey(channelNumber))
                return product.ChannelParameters[channelNumber] ?? (new List<CalcParameterValueDTO>());
            return new List<CalcParameterValueDTO>();
        }
    }
}
