using System;
using System.Collections.Generic;
using ProtoBuf;
using ReportViewerRTOs.RTOs.LoadDefinitions;

namespace ReportViewerRTOs.RTOs
{
    /// <summary>
    /// Transport object for data of an <see cref="CalcProjectRTO"/> with its properties, channels and overrided global variables.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class CalcProjectReportRTO
    {
        /// <summary>
        /// Gets or sets the calc project overview for this report.
        /// </summary>
        [ProtoMember(1)]
        public CalcProjectOverviewRTO CalcProjectOverview { get; set; }
        /// <summary>
        /// Gets the name of the CalcProject
        /// </summary>
        public String Name { get => CalcProjectOverview.Name; }

        /// <summary>
        /// Gets the unique identifier for this calculation report.
        /// </summary>
        public String Id { get => CalcProjectOverview.Id; }

        /// <summary>
        /// Gets or sets the operating ranges for this calculation report.
        /// </summary>
        [ProtoMember(4)]
        public OperatingRangesRTO OperatingRanges { get; set; }

        /// <summary>
        /// Gets the module for this calculation report.
        /// </summary>
        public String Module { get => CalcProjectOverview.Module; }

        /// <summary>
        /// Gets or sets the engineering sample date for this calculation report.
        /// </summary>
        [ProtoMember(7)]
        public DateTime EngineeringSample { get; set; }
        /// <summary>
        /// Gets or sets the qualified sample date for this calculation report.
        /// </summary>
        [ProtoMember(8)]
        public DateTime QualifiedSample { get; set; }
        /// <summary>
        /// Gets or sets the start date of production for this calculation report.
        /// </summary>
        [ProtoMember(9)]
        public DateTime StartOfProduction { get; set; }
        /// <summary>
        /// Gets or sets the end date of production for this calculation report.
        /// </summary>
        [ProtoMember(10)]
        public DateTime EndOfProduction { get; set; }
        /// <summary>
        /// Gets or sets the quantity for this calculation report.
        /// </summary>
        [ProtoMember(11)]
        public Int32 Quantity { get; set; }

        /// <summary>
        /// Gets or sets a collection of global variable values.
        /// </summary>
        [ProtoMember(5)]
        public List<GlobalVariableValueRTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueRTO>();

        /// <summary>
        /// Gets or sets the list of products associated with the calculation.
        /// </summary>
        [ProtoMember(12)]
        public List<CalcProductRTO> Products { get; set; } = new List<CalcProductRTO>();

        /// <summary>
        /// Gets ProductsBom Data
        /// </summary>
        [ProtoMember(13)]
        public List<CalcProductBomRTO> ProductsBomDtos = new List<CalcProductBomRTO>();

        /// <summary>
        /// Gets TTM file mapping
        /// </summary>
        [ProtoMember(14)]
        public List<TtmFilesMappingRTO> TtmFileMapping { get; set; }

        /// <summary>
        /// Gets or sets the initial wiring of the loadlist items of the <see cref="CalcProjectRTO"/>.
        /// </summary>
        [ProtoMember(15)]
        public List<LoadlistItemDetailRTO> LoadlistItems = new List<LoadlistItemDetailRTO>();

        /// <summary>
        /// Gets  the block diagram data for the calc product
        /// </summary>   
        [ProtoMember(16)]
        public List<CalcProductBlockDiagramRTO> BlockDiagramsData = new List<CalcProductBlockDiagramRTO>();

        /// <summary>
        /// Gets ttm data
        /// </summary>
        [ProtoMember(17)]
        public Dictionary<string, ScenarioRTO> TtmData = new Dictionary<string, ScenarioRTO>();

        /// <summary>
        /// Gets all It-Curve channels present in the ItCurveScenarios
        /// </summary>
        [ProtoMember(18)]
        public Dictionary<string, List<ItCurveChannelRTO>> ScenarioItCurveChannels { get; set; } = new Dictionary<string, List<ItCurveChannelRTO>>();
    }
}
