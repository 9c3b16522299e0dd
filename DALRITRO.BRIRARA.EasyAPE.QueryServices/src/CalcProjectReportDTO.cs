/*
 * Gathers everything for a project report: an overview object, operating ranges, milestone dates,
 * global variable values, products with their bill of materials, load list items, block diagrams
 * and per-scenario data.
 */
using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class CalcProjectReportDTO
    {
        public CalcProjectOverviewDTO CalcProjectOverview { get; set; }

        /// <summary>
        /// Name, Id and Module read through to CalcProjectOverview and throw NullReferenceException
        /// while it is unset.
        /// </summary>
        public string Name => CalcProjectOverview.Name;

        public string Id => CalcProjectOverview.Id;
        
        public OperatingRangesDTO OperatingRanges { get; set; }
        
        public string Module => CalcProjectOverview.Module;
        
        public DateTime EngineeringSample { get; set; }
        public DateTime QualifiedSample { get; set; }
        public DateTime StartOfProduction { get; set; }
        /// <summary>
        /// Unlike in CalcProjectMasterDataDTO, EndOfProduction is not nullable here.
        /// </summary>
        public DateTime EndOfProduction { get; set; }
        public int Quantity { get; set; }

        public List<GlobalVariableValueDTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueDTO>();

        public List<CalcProductDTO> Products { get; set; } = new List<CalcProductDTO>();

        /// <summary>
        /// These four members are public fields, not properties; each starts empty.
        /// </summary>
        public List<CalcProductBomDTO> ProductsBomDtos = new List<CalcProductBomDTO>();
        public List<LoadlistItemDetailDTO> LoadlistItems = new List<LoadlistItemDetailDTO>();
        public List<CalcProductBlockDiagramDTO> BlockDiagramsData = new List<CalcProductBlockDiagramDTO>();
        public Dictionary<string, ScenarioDTO> TtmData = new Dictionary<string, ScenarioDTO>();
        public Dictionary<string, List<ItCurveChannelDTO>> ScenarioItCurveChannels { get; set; } = new Dictionary<string, List<ItCurveChannelDTO>>();

        /// <summary>
        /// The only collection with no initializer, so it stays null until assigned.
        /// </summary>
        public List<TtmFilesMappingDTO> TtmFileMapping { get; set; }
    }
}
