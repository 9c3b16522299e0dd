/*
 * Pairs a calc project id with its calculation result in a serializable form, kept as list entries
 * in WorkspaceExportModel in place of a dictionary.
 */
using System;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;

namespace Report_Viewer
{
    [Serializable]
    public class CalcProjectCalculationKeyValuePair
    {
        private CalcProjectCalculationKeyValuePair()
        {
        }

        public CalcProjectCalculationKeyValuePair(string calcProjectId, CalculationResult result)
        {
            CalcProjectId = calcProjectId;
            CalculationResult = result;
        }

        /// <summary>
        /// The id is written as an XML attribute of the pair rather than as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string CalcProjectId { get; set; }
        public CalculationResult CalculationResult { get; set; }
    }
}
