/*
 * Serializable snapshot of an exported workspace: its name, operating ranges, global variable
 * values, project reports, per-project calculation results and topology types. The results are
 * stored as a list of id/result pairs, and GetCalculationResultsDict turns them into a lookup by
 * project id.
 */
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using System;
using System.Collections.Generic;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;

namespace Report_Viewer
{
    [Serializable]
    public class WorkspaceExportModel
    {
        public string WorkspaceName { get; set; }
        public OperatingRangesDTO OperatingRanges { get; set; }
        public List<GlobalVariableValueDTO> GlobalVariableValues { get; set; } = new List<GlobalVariableValueDTO>();
        public List<CalcProjectReportDTO> Projects { get; set; } = new List<CalcProjectReportDTO>();
        public List<CalcProjectCalculationKeyValuePair> CalculationResults { get; set; } = new List<CalcProjectCalculationKeyValuePair>();
        /// <summary>
        /// Unlike the other lists it has no initializer, so it stays null unless set.
        /// </summary>
        public List<string> TopologyTypes { get; set; }

        public Dictionary<string, CalculationResult> GetCalculationResultsDict()
        {
            var dict = new Dictionary<string,CalculationResult>();
            foreach (var calculationResult in CalculationResults)
            {
                // Dictionary.Add throws on a repeated CalcProjectId, so two pairs with the same id
                // make the whole conversion fail; a null id throws as well.
                dict.Add(calculationResult.CalcProjectId, calculationResult.CalculationResult);
            }
            return dict;
        }
    }
}
