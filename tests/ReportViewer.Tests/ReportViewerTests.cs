/*
 * Runs the viewer's non-WPF services against hand-built data. ImportService opens zipped report
 * files, and CalculationService follows project and product selections published through a Prism
 * EventAggregator. ReportQueryService feeds the BOM, load list, TTM and preset lookups, and small
 * parsing and It-curve helpers are checked as well. The static constructor points application data
 * at a fresh temp folder before any test runs, so extraction stays out of real user folders.
 * Dialogs stands in for user prompts by recording message texts and answering Ok, and each test
 * calls Service() or Query() afresh for its own fixtures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DALDAREL.Gui.WPF.Dialogs;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Practices.Prism.Events;
using Report_Viewer.Calculation;
using Report_Viewer.Calculation.Bom;
using Report_Viewer.Calculation.Events;
using Report_Viewer.Calculation.ExtensionMethods;
using Report_Viewer.Calculation.LoadlistManager;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;
using Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.LoadDefinitions;
using Report_Viewer.Calculation.ProductCalculation.ChannelConfiguration.Topologies;
using Report_Viewer.Calculation.ProductCalculation.Charts;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using Report_Viewer.Calculation.Services;
using Xunit;

namespace ReportViewer.Tests
{
    // Mono has no WPF: types carrying WPF colours or visibilities (RTOs, analysis bars, the AutoMapper
    // profile over them) do not load here. Each test follows its job as far as the code loads.
    public class ReportViewerTests
    {
        /// <summary>
        /// Runs once before the first test. On Unix, .NET takes the local application data folder
        /// from XDG_DATA_HOME, so the variable must be set before PathToAppData is first read.
        /// </summary>
        static ReportViewerTests()
        {
            // PathExtension.PathToAppData lies under the local application data folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", NewDir());
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        private class Dialogs : IDialogUtility
        {
            /// <summary>
            /// Texts from the message-box overload, in call order, for tests to compare with the
            /// expected prompts.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            public DialogResultEnum Show(string message, string caption, DialogButtonsEnum dialogButtons = DialogButtonsEnum.Ok)
            {
                Messages.Add(message);
                return DialogResultEnum.Ok;
            }

            /// <summary>
            /// View-model and dialog-object dialogs are answered Ok without being recorded.
            /// </summary>
            public DialogResultEnum Show(object viewModel, string header, string description = null, DialogSizeEnum dialogSize = DialogSizeEnum.Medium,
                DialogButtonsEnum? dialogButtons = null, bool showInTaskbar = false, bool resizable = true, bool topmost = false, object owner = null)
                => DialogResultEnum.Ok;

            public DialogResultEnum Show(DialogObject dialogObject) => DialogResultEnum.Ok;
        }

        private static string NewDir()
        {
            // Each call gives a unique folder, so every report source, zip and broken file lives
            // apart.
            var dir = Path.Combine(Path.GetTempPath(), "rv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Builds a minimal report zip holding a Version.xml with the given version string, an
        /// empty Data.proto, one category image P1_1.jpg and one project document under Files/Pr1.
        /// The zip goes into a second fresh folder so it is not packed into itself.
        /// </summary>
        private static string MakeReport(string version)
        {
            var src = NewDir();
            File.WriteAllText(Path.Combine(src, "Version.xml"), "<?xml version=\"1.0\"?><string>" + version + "</string>");
            File.WriteAllBytes(Path.Combine(src, "Data.proto"), new byte[0]);
            Directory.CreateDirectory(Path.Combine(src, "CategoryImages"));
            File.WriteAllBytes(Path.Combine(src, "CategoryImages", "P1_1.jpg"), new byte[] { 1 });
            Directory.CreateDirectory(Path.Combine(src, "Files", "Pr1"));
            File.WriteAllText(Path.Combine(src, "Files", "Pr1", "spec.txt"), "spec");
            var zip = Path.Combine(NewDir(), "report.BRIRARARep");
            // With recurse set to true, the CategoryImages and Files subfolders are packed too;
            // the null filter takes every file.
            new FastZip().CreateZip(zip, src, true, null);
            return zip;
        }

        private static CalcProjectReportDTO Project(string id, string name) =>
            new CalcProjectReportDTO { CalcProjectOverview = new CalcProjectOverviewDTO { Id = id, Name = name } };

        /// <summary>
        /// Returns the aggregator the service listens on together with both project results, so
        /// tests can publish selections and inspect the same instances the service holds.
        /// </summary>
        private static (EventAggregator, CalculationService, ProjectLevelResult, ProjectLevelResult) Service()
        {
            var aggregator = new EventAggregator();
            var one = new ProjectLevelResult("Pr1");
            var two = new ProjectLevelResult("Pr2");
            // Result order differs from the name order, so names must be taken by id.
            var service = new CalculationService(aggregator,
                new Dictionary<string, CalculationResult> { { "Pr2", two }, { "Pr1", one } },
                new Dictionary<string, string> { { "Pr1", "One" }, { "Pr2", "Two" } });
            return (aggregator, service, one, two);
        }

        /// <summary>
        /// Publishes the selection event the service reacts to, using the id for both payload
        /// arguments.
        /// </summary>
        private static void SelectProject(EventAggregator aggregator, string id) =>
            aggregator.GetEvent<CalcProjectSelectionChangedEvent>().Publish(new CalcProjectSelectionPayload(id, id));

        [Fact]
        public void OpenReport_ExtractsIntoOwnProcessFolderAndChecksVersion()
        {
            // ReportViewerPlugin (CanHandleFileType ".BRIRARARep", then ImportService) implements
            // GetResourceDictionary, a WPF type: its acceptance of the file is left to reading.
            var extract = Path.Combine(PathExtension.PathToAppData, "extract");
            // Folder "0" imitates another viewer's extraction and must still exist after this
            // import, which works in its own ProcessId folder.
            var otherViewer = Path.Combine(extract, "0");
            Directory.CreateDirectory(otherViewer);

            // Version 0.9 differs from the supported 1.0, so the import throws a plain Exception
            // whose message names both versions; Assert.Throws would reject a subtype.
            var error = Assert.Throws<Exception>(() =>
                new ImportService(new Dialogs(), null, new FileService()).ImportDataFromFile(MakeReport("0.9")));

            Assert.Equal("supported version is 1.0 but file version is 0.9", error.Message);
            // The files are already extracted when the version check fails, into the folder named
            // by this process's id.
            var own = Path.Combine(extract, PathExtension.ProcessId);
            Assert.True(File.Exists(Path.Combine(own, "CategoryImages", "P1_1.jpg")));
            Assert.Equal("spec", File.ReadAllText(Path.Combine(own, "Files", "Pr1", "spec.txt")));
            Assert.True(Directory.Exists(otherViewer));
            // With version "1.0" the import goes on to Data.proto and the AutoMapper profile, whose
            // RTOs carry WPF colours: attaching the images and documents to ImportData is left to reading.
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Import_FileThatIsNoZip_ShowsFileCouldNotBeLoaded(bool exists)
        {
            var file = Path.Combine(NewDir(), "broken.BRIRARARep");
            // When exists is false, no file is created at all. Both a missing file and a text file
            // must give null and exactly one message.
            if (exists)
                File.WriteAllText(file, "no zip");
            var dialogs = new Dialogs();

            Assert.Null(new ImportService(dialogs, null, new FileService()).ImportDataFromFile(file));
            Assert.Equal(new[] { "File could not be loaded!" }, dialogs.Messages);
        }

        [Fact]
        public void SelectProject_SwitchesCalculationResult()
        {
            var (aggregator, service, _, two) = Service();

            // Selecting Pr2 makes its result current, even though Pr2 comes first in the result
            // map and Pr1 first in the name map.
            SelectProject(aggregator, "Pr2");
            Assert.Same(two, service.CalculationResult);

            // An id without a result keeps the last one.
            SelectProject(aggregator, "unknown");
            Assert.Same(two, service.CalculationResult);
        }

        [Fact]
        public void ChannelResults_AggregateChannelProductProject_WorstStatus()
        {
            var (aggregator, service, project, _) = Service();
            var channelChart = new LineChartConfiguration(new List<LineChartItem>(), 0, "A", "ms");
            var projectChart = new LineChartConfiguration(new List<LineChartItem>(), 0, "V", "ms");
            // The channel holds a real chart A but no chart B.
            var channel = new ChannelLevelResult(1) { ChartA = channelChart, ChartB = new NoChartConfiguration() };
            channel.CreateOrGetResult("Channel", "I", ResultGroupLevel.Channel);
            var product = new ProductLevelResult("P1") { ChartA = new NoChartConfiguration(), ChartB = new NoChartConfiguration() };
            // The product's only result carries a warning, so the project's worst status is Warn
            // until the channel gets an error.
            product.CreateOrGetResult("Product", "Sum", ResultGroupLevel.Product).AddWarn("warm");
            // The slot is keyed "1", matching the channel number that AddChannelLevelResult adds.
            product.SubCalculationResultsDict.Add(new CalculationResultDict("1", null));
            product.AddChannelLevelResult(channel);
            project.ChartA = new NoChartConfiguration();
            project.ChartB = projectChart;
            project.CreateOrGetResult("Project", "Total", ResultGroupLevel.Project);
            // A product without results keeps an empty slot, here before the filled one.
            project.SubCalculationResultsDict.Add(new CalculationResultDict("P2", null));
            project.SubCalculationResultsDict.Add(new CalculationResultDict("P1", null));
            project.AddSubCalculationResult(product);

            SelectProject(aggregator, "Pr1");
            // With project Pr1 and product P1 selected, channel 1 gets its channel, product and
            // project groups in that order. Channel 2, which P1 does not hold, gets only the
            // project group.
            aggregator.GetEvent<CalcProductSelectedEvent>().Publish(new CalcProductDTO { Id = "P1", Name = "Product 1" });

            Assert.Equal(new[] { "Channel", "Product", "Project" }, service.GetCalculationResult(1).Select(x => x.Name));
            // Chart A comes from the channel and chart B from the project, because the channel's B
            // and both of the product's charts are NoChartConfiguration.
            Assert.Same(channelChart, service.GetChartA(1));
            Assert.Same(projectChart, service.GetChartB(1));
            Assert.Equal(new[] { "Project" }, service.GetCalculationResult(2).Select(x => x.Name));
            Assert.Equal(Report_Viewer.Calculation.ResultStatus.Warn, project.GetWorstResultStatus());
            // CreateOrGetResult returns the existing channel result here, so the new error reaches
            // the project's worst status through product and channel and outranks the product
            // warning.
            channel.CreateOrGetResult("Channel", "I", ResultGroupLevel.Channel).AddError("hot");
            Assert.Equal(Report_Viewer.Calculation.ResultStatus.Error, project.GetWorstResultStatus());
        }

        [Fact]
        public void AnalysisData_PerProjectNamedByProject()
        {
            var (aggregator, service, one, _) = Service();
            var analysis = new WorkspaceAnalysisData("x", "y", new List<WorkspaceAnalysisBarChartSeriesData>());
            one.SetWorkspaceAnalysisData(analysis);
            var projectAnalysis = new List<ProjectAnalysisData>();
            one.SetProjectAnalysisData(projectAnalysis);

            // One entry per project result, in the result map's order (Pr2, then Pr1), each named
            // through the id-to-name map.
            var workspace = service.GetWorkspaceAnalysisDatas();

            // Pr2 has no data: it stays in the list without series, so the viewer names it as missing.
            Assert.Equal(new[] { "Two", "One" }, workspace.Select(x => x.Name));
            Assert.Null(workspace[0].SeriesData);
            Assert.Same(analysis, workspace[1]);
            SelectProject(aggregator, "Pr1");
            Assert.Same(projectAnalysis, service.GetProjectAnalysisData());
            SelectProject(aggregator, "Pr2");
            // Pr2 never received project analysis data and yields an empty list, not null.
            Assert.Empty(service.GetProjectAnalysisData());
        }

        private static ReportQueryService Query()
        {
            // Project Pr1 gets two BOM entries, two load list items with Wiper added before Lamp,
            // product P1 holding Lamp, three TTM mappings and one global variable. The document,
            // image and blob maps stay empty.
            var project = Project("Pr1", "One");
            project.ProductsBomDtos.Add(new CalcProductBomDTO { Name = "A", PricePerItem = 1.5, Count = 2 });
            project.ProductsBomDtos.Add(new CalcProductBomDTO { Name = "B", PricePerItem = 4 });
            var lamp = new LoadlistItemDetailDTO { Id = "L1", LoadName = "Lamp" };
            project.LoadlistItems.Add(new LoadlistItemDetailDTO { Id = "L2", LoadName = "Wiper" });
            project.LoadlistItems.Add(lamp);
            var product = new CalcProductDTO { Id = "P1", Name = "Product 1" };
            // Lamp is assigned to P1 on channel 3, which comes back as the row's ChannelNumber.
            product.AssignedLoadlistItems.Add(new AssignedLoadListItemDTO(lamp, 3));
            project.Products.Add(product);
            // The keys P1_10 and AP1_1 both contain P1_1 as text, so only a whole-key match gives
            // just one.ttm for channel 1 of P1.
            project.TtmFileMapping = new List<TtmFilesMappingDTO>
            {
                new TtmFilesMappingDTO("one.ttm", new List<string> { "P1_1" }),
                new TtmFilesMappingDTO("ten.ttm", new List<string> { "P1_10" }),
                new TtmFilesMappingDTO("other.ttm", new List<string> { "AP1_1" })
            };
            project.GlobalVariableValues.Add(new GlobalVariableValueDTO("Vbat", "Battery", "13.5", "V", "", true, false));
            project.OperatingRanges = new OperatingRangesDTO();
            return new ReportQueryService(new List<CalcProjectReportDTO> { project },
                new Dictionary<string, IList<CalcProjectDocumentOverviewDTO>>(), new Dictionary<string, byte[]>(),
                new Dictionary<string, List<BlobDTO>>());
        }

        [Fact]
        public void BomTotals_LoadListRows_TtmFilesOfChannel()
        {
            var query = Query();

            var bom = new BomViewModel(query, "Pr1");
            // 7 = 1.5 × 2 for A plus 4 for B, so B, with no Count set, counts once. Raising B's
            // price to 5 gives 3 + 5 = 8, so the total follows later price edits.
            Assert.Equal(7, bom.TotalOfProject);
            bom.Products[1].PricePerItem = 5;
            Assert.Equal(8, bom.TotalOfProject);

            var loadList = new LoadlistManagerViewModel(query, new Dialogs(), new EventAggregator());
            // Update takes the load list as a background worker's Result. Rows come back as L1
            // before L2, although the project lists L2 first.
            loadList.Update(new RunWorkerCompletedEventArgs(query.GetDetailLoadlistOfCalcProject("Pr1"), null, false));
            var rows = loadList.LoadlistItemViewModels;
            Assert.Equal(new[] { "L1", "L2" }, rows.Select(x => x.LoadListItemDTOId));
            Assert.Equal("P1", rows[0].AssignedProduct.Id);
            Assert.Equal(3, rows[0].ChannelNumber);
            // Unassigning reads the full row list, which the load fills as well.
            loadList.SetLoadlistItemToUnassigned("L1");
            // Unassigning resets the wiring state to NotWired and the channel number from 3 to 0.
            Assert.Equal(LoadListItemWiringState.NotWired, rows[0].WiringState);
            Assert.Equal(0, rows[0].ChannelNumber);

            Assert.Equal(new[] { "one.ttm" }, query.GetTtmsOfChannel("Pr1", "P1", 1));
        }

        [Theory]
        [InlineData(new double[0], 0)]
        [InlineData(new[] { 0.0, 3.0 }, 3)]
        [InlineData(new[] { 0.0, 0.0, 10.0, 2.0 }, 1.155)]
        public void ItCurve_GivesRmsCurrent(double[] timeAmpere, double rms)
        {
            // Each data row holds pairs of time in ms and current in A; each pair becomes a point
            // whose index is its position.
            var points = Enumerable.Range(0, timeAmpere.Length / 2)
                .Select(i => new ItCurveValueDTO(timeAmpere[2 * i + 1], timeAmpere[2 * i], i));
            var viewModel = new ItCurveViewModel { ItCurveValues = new System.Collections.ObjectModel.ObservableCollection<ItCurveValueDTO>(points) };

            var current = viewModel.CalculateItCurve();

            // 1.155 ≈ 2/√3 = 1.1547, the RMS of a straight rise from 0 to 2 A over 10 ms. A single
            // point gives its own current, and no points give 0; the comparison uses 3 decimals.
            Assert.Equal(rms, current.Value, 3);
            Assert.Equal("A", current.Unit);
        }

        [Theory]
        [InlineData("12.5", 12.5, ParameterValueUsage.Value, "12.5")]
        [InlineData("50%", 50, ParameterValueUsage.Percent, "50%")]
        [InlineData("TBD", 0, ParameterValueUsage.TBD, "TBD")]
        [InlineData("N.A.", 0, ParameterValueUsage.NA, "N.A.")]
        [InlineData("", 0, ParameterValueUsage.Empty, "")]
        [InlineData("abc", 0, ParameterValueUsage.Empty, "")]
        [InlineData("x%", 0, ParameterValueUsage.Empty, "")]
        public void ParameterValueText_ParsesAndFormats(string text, double value, ParameterValueUsage usage, string shown)
        {
            // SetParameterValue splits the text into a number and a usage, and GetValue turns them
            // back into shown text. Text that is neither a number, a number with "%", TBD nor N.A.
            // falls back to Empty with 0 and shows as "".
            text.SetParameterValue(out var parsed, out var parsedUsage);

            Assert.Equal(value, parsed);
            Assert.Equal(usage, parsedUsage);
            Assert.Equal(shown, parsed.GetValue(parsedUsage));
        }

        [Fact]
        public void PresetOfProject_HoldsItsGlobalVariables()
        {
            // The preset is built from project Pr1 in Query: its Vbat of 13.5 and its operating
            // ranges, which are set but empty.
            var preset = Query().GetCalculationPresetViaProjectId("Pr1");

            Assert.Equal("13.5", preset.GlobalVariables.GetString("Vbat"));
            Assert.NotNull(preset.OperatingRanges);
        }

        [Fact]
        public void GateDriverEditors_GiveBackTheirOwnTopology()
        {
            var products = new List<ProductDataDTO>();

            // Each gate-driver editor, given an empty topology DTO of its own kind, must report
            // the matching Topology value from GetTopology. A null second argument and an empty
            // product list are enough for that.
            Assert.Equal(Topology.CfgGateDriverBackToBackCommonDrain, new CfgGateDriverBackToBackCommonDrainEditorViewModel(new Dialogs(), null,
                new CfgGateDriverBackToBackCommonDrainTopologyDTO(), new TopologyTypeDTO(), products).GetTopology().Topology);
            Assert.Equal(Topology.CfgGateDriverDoubleHighSide, new CfgGateDriverDoubleHighSideEditorViewModel(new Dialogs(), null,
                new CfgGateDriverDoubleHighSideTopologyDTO(), new TopologyTypeDTO(), products).GetTopology().Topology);
        }
    }
}
