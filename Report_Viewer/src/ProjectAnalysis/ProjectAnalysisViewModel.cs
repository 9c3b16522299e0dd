/*
 * Holds project analysis charts and lets the user narrow every chart to the bar values tagged with
 * one filter token. The constructor stores the incoming data and calls Update, which records it as
 * the source, builds the token list and selects the first token. Setting SelectedToken rebuilds
 * the charts: it passes the source through Map, drops values lacking the token via
 * ApplyTokensToCharts and wraps each data set in a chart view model. The setter reads the source,
 * so it relies on Update having stored it first.
 */
using System.Collections.Generic;
using System.Linq;
using DALDAREL.Gui.WPF.Dialogs;
using DALDAREL.Gui.WPF.ViewModels;
using Report_Viewer.Calculation.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProjectAnalysis
{
    public class ProjectAnalysisViewModel : WorkspaceViewModel
    {
        private readonly IDialogUtility _dialogUtility;
        /// <summary>
        /// Source set by Update; each SelectedToken change starts from Map of this list rather than
        /// from the charts currently shown.
        /// </summary>
        private List<ProjectAnalysisData> _originalProjectAnalysisData;

        public ProjectAnalysisViewModel(IDialogUtility dialogUtility
            , List<ProjectAnalysisData> projectAnalysisData
        )
        {
            _dialogUtility = dialogUtility;
            _projectAnalysisDatas = projectAnalysisData;
            Update();
        }


        private List<ProjectAnalysisData> _projectAnalysisDatas;

        public void Update()
        {
            var projectAnalysisDatas = _projectAnalysisDatas;

            // With no data the user only gets a dialog, and AvailableTokens, SelectedToken and
            // ProjectAnalysisData stay unset.
            if (projectAnalysisDatas == null || projectAnalysisDatas.Count == 0)
            {
                _dialogUtility.Show("No analysisData available","No analysis data available");
                return;
            }

            _originalProjectAnalysisData = projectAnalysisDatas;

            List<string> tokensOfCharts = GetTokensOfCharts(projectAnalysisDatas);
            AvailableTokens = tokensOfCharts;
            // The first token is always the empty string added by GetTokensOfCharts, so the view
            // opens unfiltered, and assigning it through the property builds the initial charts.
            SelectedToken = AvailableTokens.First();
        }

        private List<ProjectAnalysisChartViewModel> _projectAnalysisData;
        public List<ProjectAnalysisChartViewModel> ProjectAnalysisData
        {
            get { return _projectAnalysisData; }
            set
            {
                _projectAnalysisData = value;
                OnPropertyChanged(nameof(ProjectAnalysisData));
            }
        }
        private List<string> _availableTokens;
        public List<string> AvailableTokens
        {
            get { return _availableTokens; }
            set
            {
                _availableTokens = value;
                OnPropertyChanged(nameof(AvailableTokens));
            }
        }

        private string _selectedToken;
        public string SelectedToken
        {
            get { return _selectedToken; }
            set
            {
                _selectedToken = value;
                OnPropertyChanged(nameof(SelectedToken));
                // ApplyTokensToCharts removes values from the series it is given, so it works on
                // the result of Map rather than on the stored source list.
                List<ProjectAnalysisData> origClone = _originalProjectAnalysisData.Map();
                List<ProjectAnalysisData> analysisDatas = ApplyTokensToCharts(origClone, _selectedToken);

                ProjectAnalysisData =
                    analysisDatas.Select(
                        x => new ProjectAnalysisChartViewModel(new ProjectAnalysisItemViewModel(x))).ToList();
            }
        }


        /// <summary>
        /// Yields the empty string first as the no-filter choice, then every token of every bar
        /// value, with duplicates dropped: tokens [A,B] and [A] give ["", A, B].
        /// </summary>
        public static List<string> GetTokensOfCharts(List<ProjectAnalysisData> projectAnalysisData)
        {
            List<string> filterTokens = new List<string>();
            filterTokens.Add(string.Empty);
            foreach (var analysisData in projectAnalysisData)
            {
                foreach (var projectAnalysisBarChartSeriesData in analysisData.SeriesData)
                {
                    foreach (var projectAnalysisBarChartData in projectAnalysisBarChartSeriesData.Values)
                    {
                        filterTokens.AddRange(projectAnalysisBarChartData.FilterTokens);
                    }
                }
            }
            return filterTokens.Distinct().ToList();

        }

        public static List<ProjectAnalysisData> ApplyTokensToCharts(List<ProjectAnalysisData> projectAnalysisData
            , string selectedToken)
        {
            if (selectedToken == string.Empty)
            {
                return projectAnalysisData;

            }
            foreach (var dataSet in projectAnalysisData)
            {
                foreach (var series in dataSet.SeriesData)
                {
                    var valuesToDelete = new List<ProjectAnalysisBarChartData>();
                    foreach (var data in series.Values)
                    {
                        // A value survives only if one of its tokens equals the selection, so
                        // values with no tokens are always removed; selecting A keeps [A] and
                        // [A,C] and drops [B].
                        if (data.FilterTokens.All(x=> x != selectedToken))
                        {
                            valuesToDelete.Add(data);
                        }
                    }
                    // Removal waits until the scan is over, since removing from series.Values
                    // while enumerating it would break the enumeration.
                    foreach (var valueToDelete in valuesToDelete)
                    {
                        series.Values.Remove(valueToDelete);
                    }
                }
            }
            // Returns the same list it was given, now altered in place.
            return projectAnalysisData;
        }
    }
}
