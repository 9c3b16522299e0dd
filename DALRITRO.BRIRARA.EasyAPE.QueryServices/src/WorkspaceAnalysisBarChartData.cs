/*
 * One bar of a workspace analysis chart: a name, a WPF color, a value and which end counts as
 * best, which starts as Lowest.
 */
using System;
using System.Windows.Media;

namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class WorkspaceAnalysisBarChartData
    {
        public BestPerformerIdentification BestPerformerIdentification { get; set; } = BestPerformerIdentification.Lowest;

        public WorkspaceAnalysisBarChartData(string name, double value, Color color)
        {
            this.Name = name;
            this.Value = value;
            this.Color = color;
        }

        public string Name { get; set; }

        public Color Color { get; set; }

        public double Value { get; set; }

        /// <summary>
        /// Uses Math.Round to three decimals with its default round-half-to-even rule, so 1.23456
        /// gives 1.235.
        /// </summary>
        public double FormattedValue
        {
            get { return Math.Round(this.Value, 3); }
         }
    }
}
