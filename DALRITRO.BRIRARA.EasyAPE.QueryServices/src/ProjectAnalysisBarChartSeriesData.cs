using System;
using System.Collections.Generic;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
#if false // twin of BestPerformerIdentification.cs in reverse order; that file (the order of BestPerformerIdentificationRTO) is built
    /// <summary>
    /// Decides whether the lowest or the highest Value in a series marks the best performer.
    /// </summary>
    [Serializable]
    public enum BestPerformerIdentification
    {
        Lowest, //uses BarData.value
        Highest //uses BarData.value
    }
#endif

    [Serializable]
    public class ProjectAnalysisBarChartSeriesData
    {
        /// <summary>
        /// Lowest unless set otherwise.
        /// </summary>
        public BestPerformerIdentification BestPerformerIdentification { get; set; } = BestPerformerIdentification.Lowest;

        /// <summary>
        /// Leaves Values null, because the property has no setter.
        /// </summary>
        public ProjectAnalysisBarChartSeriesData()
        {
            
        }

        public ProjectAnalysisBarChartSeriesData(string name, List<ProjectAnalysisBarChartData> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; set; }

        /// <summary>
        /// Get-only and set only through the constructor; the list itself is still mutable.
        /// </summary>
        public List<ProjectAnalysisBarChartData> Values { get; }
        

        public override string ToString()
        {
            return Name;
        }
    }
}
