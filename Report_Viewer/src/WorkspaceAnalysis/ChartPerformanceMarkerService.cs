/*
 * Marks the best and worst bar values of analysis charts in green and red, and can rescale
 * workspace values to a percentage of the best one. Every public method changes the values in the
 * list it gets and returns that same list. The project overload compares the values within each
 * series on its own, while the workspace overloads group values by name across all projects and
 * series, collecting for each name an AnalysisData that tracks the best and worst value and where
 * they occur. The colouring step then finds each recorded occurrence again through
 * GetCorrectResult by project, series and value name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.WorkspaceAnalysis
{
    public class ChartPerformanceMarkerService
    {
        /// <summary>
        /// Works per series: within one series, the values at the best extreme become green and
        /// those at the other extreme red, while values in between keep whatever colour they
        /// already had.
        /// </summary>
        public List<ProjectAnalysisData> ColorBestValues(List<ProjectAnalysisData> list)
        {
            // A null or empty list comes back unchanged.
            if(list==null || list.Count < 1)
                return list;
            
              
            

            foreach (var projectAnalysisDataViewModel in list)
            {

                foreach (var projectAnalysisBarChartItemViewModel in projectAnalysisDataViewModel.SeriesData)
                {
                    // A series with no values or a single value gets no colour, since there is
                    // nothing to compare it with.
                    if (projectAnalysisBarChartItemViewModel.Values != null && projectAnalysisBarChartItemViewModel.Values.Count > 1)
                    {
                        var maxValue = projectAnalysisBarChartItemViewModel.Values.Select(x=>x.Value).Max();
                        var minValue =projectAnalysisBarChartItemViewModel.Values.Select(x=>x.Value).Min();
                        foreach (var projectAnalysisBarChartItemData in projectAnalysisBarChartItemViewModel.Values)
                        {
                            // Equality within an epsilon tolerance, so several values tied at an
                            // extreme are all coloured.
                            var isMinimum = Math.Abs(projectAnalysisBarChartItemData.Value - minValue) < double.Epsilon;
                            var isMaximum = Math.Abs(projectAnalysisBarChartItemData.Value - maxValue) < double.Epsilon;
                            // When all values of a series are equal, min and max coincide and this
                            // first branch wins: values 4 and 4 with Lowest both turn green, not
                            // red. Only Lowest and Highest lead to a colour.
                            if (projectAnalysisBarChartItemViewModel.BestPerformerIdentification == BestPerformerIdentification.Lowest && isMinimum
                                || projectAnalysisBarChartItemViewModel.BestPerformerIdentification == BestPerformerIdentification.Highest && isMaximum)
                            {
                                projectAnalysisBarChartItemData.Color = Colors.Green;
                            }
                            else if (projectAnalysisBarChartItemViewModel.BestPerformerIdentification == BestPerformerIdentification.Highest && isMinimum
                                || projectAnalysisBarChartItemViewModel.BestPerformerIdentification == BestPerformerIdentification.Lowest && isMaximum)
                            {
                                projectAnalysisBarChartItemData.Color = Colors.Red;
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Compares the values that share a name across all projects and series, colouring every
        /// occurrence of that name's best value green and every occurrence of its worst value red.
        /// </summary>
        public List<WorkspaceAnalysisData> ColorBestValues(List<WorkspaceAnalysisData> list)
        {
            // Keyed by value name; each entry holds the best and worst value seen for that name
            // and the project and series paths where they occur.
            var analysisDataDictionary = new Dictionary<string, AnalysisData>();
            if (list == null || list.Count < 1)
                return list;

            foreach (var workspaceAnalysisData in list)
            {
                foreach (var workspaceAnalysisBarChartSeriesData in workspaceAnalysisData.SeriesData)
                {
                    foreach (var workspaceAnalysisBarChartData in workspaceAnalysisBarChartSeriesData.Values)
                    {
                        // Near-zero values are set to exactly 0 in the list itself before they are
                        // compared, so tiny leftovers tie with real zeros.
                        if (Math.Abs(workspaceAnalysisBarChartData.Value) < double.Epsilon)
                            workspaceAnalysisBarChartData.Value = 0;
                        if (analysisDataDictionary.ContainsKey(workspaceAnalysisBarChartData.Name))
                        {
                            
                            analysisDataDictionary[workspaceAnalysisBarChartData.Name].SetIfPerformsBetter(workspaceAnalysisBarChartData.Value, workspaceAnalysisData.Name,workspaceAnalysisBarChartSeriesData.Name);
                        }
                        else
                        {
                            // The first occurrence of a name sets both best and worst to its value
                            // and fixes the BestPerformerIdentification used for every later value
                            // of that name.
                            analysisDataDictionary.Add(workspaceAnalysisBarChartData.Name,new AnalysisData
                            {
                                BestPerformerIdentification = workspaceAnalysisBarChartData.BestPerformerIdentification,
                                BestPerformer = workspaceAnalysisBarChartData.Value,
                                BestPerformerPaths = new List<AnalysisDataPath>{new AnalysisDataPath(workspaceAnalysisData.Name, workspaceAnalysisBarChartSeriesData.Name)},
                                WorstPerformer = workspaceAnalysisBarChartData.Value,
                                WorstPerformerPaths = new List<AnalysisDataPath>{new AnalysisDataPath(workspaceAnalysisData.Name, workspaceAnalysisBarChartSeriesData.Name)}
                            });
                        }
                    }
                }
            }

            // Final colouring process
            foreach (var keyValuePair in analysisDataDictionary)
            {
                var analysisData = keyValuePair.Value;
                // Skips names whose best and worst are equal, which includes a name that occurs
                // only once.
                if (Math.Abs(analysisData.BestPerformer - analysisData.WorstPerformer) > double.Epsilon) // All values are same -> No colouring
                {
                    foreach (var bestPerformerPath in analysisData.BestPerformerPaths)
                    {
                        // The paths were recorded from this same list, so a lookup normally finds
                        // its entry; the null check covers a miss.
                        var toColour = GetCorrectResult(list, bestPerformerPath.ProjectName,bestPerformerPath.SeriesName,keyValuePair.Key);

                        if (toColour != null)
                        {
                            toColour.Color = Colors.Green;
                        }
                    }
                    foreach (var worstPerformerPath in analysisData.WorstPerformerPaths)
                    {
                        var toColour = GetCorrectResult(list, worstPerformerPath.ProjectName,worstPerformerPath.SeriesName,keyValuePair.Key);

                        if (toColour != null)
                        {
                            toColour.Color = Colors.Red;
                        }
                    }

                }
            }
            return list;
        }


        /// <summary>
        /// Searches project, then series, then value by name and returns the first match in list
        /// order, or null when nothing matches.
        /// </summary>
        private static WorkspaceAnalysisBarChartData GetCorrectResult(List<WorkspaceAnalysisData> list,
            string projectName, string seriesName, string bestPerformerKey)
        {
            foreach (var workspaceAnalysisData in list)
            {
                if (workspaceAnalysisData.Name == projectName)
                {
                    foreach (var workspaceAnalysisBarChartSeriesData in workspaceAnalysisData.SeriesData)
                    {
                        if (workspaceAnalysisBarChartSeriesData.Name == seriesName)
                        {
                            foreach (var workspaceAnalysisBarChartData in workspaceAnalysisBarChartSeriesData.Values)
                            {
                                if (workspaceAnalysisBarChartData.Name == bestPerformerKey)
                                {
                                    return workspaceAnalysisBarChartData;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rewrites each value as a whole-number percentage of the highest value with the same name
        /// across all projects and series; unlike ColorBestValues, the highest value always counts
        /// as best here, whatever the data says. An empty list passes through the loops untouched.
        /// </summary>
        public List<WorkspaceAnalysisData> UsePercentages(List<WorkspaceAnalysisData> list)
        {
            // Same grouping as in ColorBestValues, but only BestPerformer is used afterwards.
            var analysisDataDictionary = new Dictionary<string, AnalysisData>();
            if (list == null)
                return list;

            foreach (var workspaceAnalysisData in list)
            {
                foreach (var workspaceAnalysisBarChartSeriesData in workspaceAnalysisData.SeriesData)
                {
                    foreach (var workspaceAnalysisBarChartData in workspaceAnalysisBarChartSeriesData.Values)
                    {
                        if (analysisDataDictionary.ContainsKey(workspaceAnalysisBarChartData.Name))
                        {
                            analysisDataDictionary[workspaceAnalysisBarChartData.Name].SetIfPerformsBetter(workspaceAnalysisBarChartData.Value, workspaceAnalysisData.Name, workspaceAnalysisBarChartSeriesData.Name);
                        }
                        else
                        {
                            analysisDataDictionary.Add(workspaceAnalysisBarChartData.Name, new AnalysisData
                            {
                                BestPerformerIdentification = BestPerformerIdentification.Highest,
                                BestPerformer = workspaceAnalysisBarChartData.Value,
                                BestPerformerPaths = new List<AnalysisDataPath> { new AnalysisDataPath(workspaceAnalysisData.Name, workspaceAnalysisBarChartSeriesData.Name) },
                                WorstPerformer = workspaceAnalysisBarChartData.Value,
                                WorstPerformerPaths = new List<AnalysisDataPath> { new AnalysisDataPath(workspaceAnalysisData.Name, workspaceAnalysisBarChartSeriesData.Name) }
                            });
                        }
                    }
                }
            }

            // Second pass: the maxima must be complete before any value is replaced, or later
            // comparisons would mix percentages with raw values.
            foreach (var workspaceAnalysisData in list)
            {
                foreach (var workspaceAnalysisBarChartSeriesData in workspaceAnalysisData.SeriesData)
                {
                    foreach (var workspaceAnalysisBarChartData in workspaceAnalysisBarChartSeriesData.Values)
                    {
                        if (analysisDataDictionary.ContainsKey(workspaceAnalysisBarChartData.Name))
                        {
                            AnalysisData analysisData = analysisDataDictionary[workspaceAnalysisBarChartData.Name];
                            // The raw value is overwritten, so a caller that still needs raw
                            // figures has to pass a separate copy.
                            workspaceAnalysisBarChartData.Value = analysisData.GetPercent(workspaceAnalysisBarChartData.Value);
                        }
                    }
                }
            }
            return list;
        }


        /// <summary>
        /// Points to one occurrence of a value name by the project and series it sits in.
        /// </summary>
        internal class AnalysisDataPath
        {
            public AnalysisDataPath(string projectName, string seriesName)
            {
                SeriesName = seriesName;
                ProjectName = projectName;
            }

            public string SeriesName { get; }
            public string ProjectName { get; }
        }

        /// <summary>
        /// Running best and worst for one value name, plus every occurrence that ties with each of
        /// them.
        /// </summary>
        internal class AnalysisData
        {
            public BestPerformerIdentification BestPerformerIdentification { get; set; }

            public double BestPerformer { get; set; }

            public double WorstPerformer { get; set; }

            public List<AnalysisDataPath> BestPerformerPaths { get; set; } = new List<AnalysisDataPath>();

            public List<AnalysisDataPath> WorstPerformerPaths { get; set; } = new List<AnalysisDataPath>();

            /// <summary>
            /// Example: best 8 and value 3 give 3 × 100 / 8 = 37.5, which Math.Round's default
            /// round-half-to-even turns into 38. A best of 0 makes every value 100, which also
            /// avoids dividing by zero; a value equal to the best gives 100 and a value of 0 gives
            /// 0.
            /// </summary>
            public int GetPercent(double value)
            {
                if (Math.Abs(BestPerformer - 0.0) < double.Epsilon)
                {
                    return 100;
                }
                if (Math.Abs(BestPerformer - value) < double.Epsilon)
                {
                    return 100;
                }
                if (Math.Abs(value - 0.0) < double.Epsilon)
                {
                    return 0;
                }
                
                var valueMinusZero = value - 0;
                var valueMulti = valueMinusZero * 100;
                var best = BestPerformer - 0;
                double result = valueMulti / best;
                return (int)Math.Round(result);
            }

            /// <summary>
            /// Updates the running extremes with one more occurrence. Example with Highest,
            /// starting at best = worst = 5 from project A: a 5 from B joins both path lists, an 8
            /// from C makes the best 8 with paths [C], and a 2 from D makes the worst 2 with paths
            /// [D].
            /// </summary>
            public void SetIfPerformsBetter(double value, string projectName, string seriesName)
            {
                // Ties are recorded first; a tie cannot pass the strict comparisons below, so it
                // never clears the lists.
                if (Math.Abs(value - BestPerformer) < double.Epsilon)
                {
                    BestPerformerPaths.Add(new AnalysisDataPath(projectName,seriesName));
                }

                if (Math.Abs(value - WorstPerformer) < double.Epsilon)
                {
                    WorstPerformerPaths.Add(new AnalysisDataPath(projectName,seriesName));
                }

                if (BestPerformerIdentification == BestPerformerIdentification.Highest && value > BestPerformer)
                {
                    BestPerformer = value;
                    BestPerformerPaths.Clear();
                    BestPerformerPaths.Add(new AnalysisDataPath(projectName, seriesName));

                    // Returning early is harmless: with Highest the best only rises and the worst
                    // only falls, so a value above the best cannot also be below the worst. The
                    // same holds for Lowest below.
                    return;
                }

                if (BestPerformerIdentification == BestPerformerIdentification.Highest && value < WorstPerformer)
                {
                    WorstPerformer = value;
                    WorstPerformerPaths.Clear();
                    WorstPerformerPaths.Add(new AnalysisDataPath(projectName, seriesName));
                    return;
                }
                
                if (BestPerformerIdentification == BestPerformerIdentification.Lowest && value < BestPerformer)
                {
                    BestPerformer = value;
                    BestPerformerPaths.Clear();
                    BestPerformerPaths.Add(new AnalysisDataPath(projectName, seriesName));

                    return;
                }

                if (BestPerformerIdentification == BestPerformerIdentification.Lowest && value > WorstPerformer)
                {
                    WorstPerformer = value;
                    WorstPerformerPaths.Clear();
                    WorstPerformerPaths.Add(new AnalysisDataPath(projectName, seriesName));
                }
            }
        }



    }
}
