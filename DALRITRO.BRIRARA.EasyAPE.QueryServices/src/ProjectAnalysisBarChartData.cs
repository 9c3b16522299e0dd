/*
 * Represents one bar of a project analysis chart: its label, WPF colour, numeric value and filter
 * tokens. It also gives a value rounded to three decimals for display.
 */
using System;
using System.Collections.Generic;


namespace DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs
{
    [Serializable]
    public class ProjectAnalysisBarChartData
    {

        public ProjectAnalysisBarChartData(string name, double value, System.Windows.Media.Color color, List<string> filterTokens)
        {
            Name = name;
            Color = color;
            Value = value;
            // Keeps the caller's list reference, so later changes to that list show here.
            FilterTokens = filterTokens;
        }

        public string Name { get; set; }
        public System.Windows.Media.Color Color { get; set; }
        public double Value { get; set; }

        //does NOT effect asserted values! just for display...
        public double FormattedValue => Math.Round(Value, 3);

        public List<string> FilterTokens { get; set; }
        


    }
}
