/*
 * A project-level result that reaches products by ProductInfo.Id and channels through their
 * product, and carries analysis data that stays null until its setter methods are called.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation.Results.Models
{
    public class ProjectLevelResult : CalculationResult
    {
        private ProjectLevelResult()
        { }

        public ProjectLevelResult(string projectResultId) : base(projectResultId)
        { }

        public ProductLevelResult GetProductLevelResult(ProductInfo productInfo)
        {
            return (ProductLevelResult) GetSubCalculationResult(productInfo.Id);
        }

        public ChannelLevelResult GetChannelLevelResult(int channelNumber, ProductInfo productInfo)
        {
            // Walks two levels: the product slot by productInfo.Id, then the channel slot by
            // number, e.g. OrderId "1" for channel 1. An empty product slot makes the second call
            // fail on null.
            return (ChannelLevelResult) GetSubCalculationResult(productInfo.Id).GetSubCalculationResult(channelNumber.ToString());
        }
        
        public List<ProjectAnalysisData> ProjectAnalysisDatas { get; private set; }

        public WorkspaceAnalysisData WorkspaceAnalysisData { get; private set; }

        public void SetProjectAnalysisData(List<ProjectAnalysisData> projectAnalysisData)
        {
            ProjectAnalysisDatas = projectAnalysisData;
        }

        public void SetWorkspaceAnalysisData(WorkspaceAnalysisData workspaceAnalysisData)
        {
            WorkspaceAnalysisData = workspaceAnalysisData;
        }
    }
}
