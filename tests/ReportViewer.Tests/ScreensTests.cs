/*
 * Tests Report Viewer services without the WPF UI: reading the example report as the import does,
 * loading TINA links, and listing log files for Get Support. The report test unpacks the archive
 * into a fresh temp folder and checks the version and disclaimer files. It then registers a
 * reduced protobuf-net mapping in the process-wide RuntimeTypeModel.Default, deserializes
 * Data.proto, and matches each project's products against its calculation results. The folder is
 * removed in finally. Because the type model is shared by the whole process, MaskColourTypes
 * returns early once its types are registered.
 */
using System;
using System.IO;
using System.Linq;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.Common.Services;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using ProtoBuf.Meta;
using Report_Viewer;
using Report_Viewer.Calculation.ProductCalculation.Results;
using Report_Viewer.Calculation.Services;
using ReportViewerRTOs.RTOs;
using ReportViewerRTOs.RTOs.charts;
using ReportViewerRTOs.RTOs.Results.Models;
using ReportViewerRTOs.Services;
using Xunit;

namespace ReportViewer.Tests
{
    public class ScreensTests
    {
        // Mono has no WPF: the result RTOs are mapped without their colour-carrying members (line and
        // bar charts, analysis data, textual results), which the example report leaves out.
        private static void MaskColourTypes(RuntimeTypeModel m)
        {
            // If CalculationResultRTO is already in the shared model, the mapping was made
            // earlier, and returning keeps it from being registered a second time.
            if (m.GetTypes().Cast<MetaType>().Any(x => x.Type == typeof(CalculationResultRTO))) return;
            // Passing false skips default attribute-based mapping, so only the members and
            // subtypes listed here are read.
            m.Add(typeof(ProjectLevelResultRTO), false);
            m.Add(typeof(ProductLevelResultRTO), false);
            m.Add(typeof(ChannelLevelResultRTO), false).Add(1, "ChannelNumber");
            // The chart interface has a single subtype, NoChartConfigurationRTO, which is why the
            // test expects that type for both ChartA and ChartB.
            m.Add(typeof(IChartConfigurationRTO), false).AddSubType(52, typeof(NoChartConfigurationRTO));
            // The numbers are protobuf field and subtype tags, so they must be the tags the data
            // was written with; a different number would read a different member or none at all.
            m.Add(typeof(CalculationResultRTO), false).Add(2, "ResultId").Add(3, "ChartA").Add(4, "ChartB").Add(5, "SubCalculationResultsDict").Add(6, "ResultGroups")
                .AddSubType(50, typeof(ProjectLevelResultRTO)).AddSubType(51, typeof(ProductLevelResultRTO)).AddSubType(52, typeof(ChannelLevelResultRTO));
            m.Add(typeof(AbstractResultRTO), false).Add(1, "Name").Add(2, "ResultStatus").AddSubType(53, typeof(ResultRTO));
        }

        // The example report OpenExampleReportCommand opens, read back by the import's steps
        // (extract, version, Data.proto) as far as Mono loads it; the DTO mapping needs WPF.
        [Fact]
        public void Example_report_reads_back_as_the_import_reads_it()
        {
            // The example report is expected under ExampleReport in the test binaries' output
            // folder.
            var report = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExampleReport", "ExampleReport.BRIRARARep");
            var dir = Path.Combine(Path.GetTempPath(), "rv-example-" + Guid.NewGuid().ToString("N"));
            try
            {
                // The test then reads from the "1" subfolder of dir.
                ZipService.ExtractFiles(report, dir, "1");
                var folder = Path.Combine(dir, "1");
                // The version file holds an XML-serialized string, and it must equal the version
                // the viewer supports.
                Assert.Equal(PathExtension.SupportedVersion, new XmlSerializerService().Deserialize<string>(Path.Combine(folder, PathExtension.VersionFile)));
                Assert.NotEmpty(File.ReadAllText(Path.Combine(folder, PathExtension.DisclaimerFile)));
                // The mapping must be in place before Deserialize below reads the proto file.
                MaskColourTypes(RuntimeTypeModel.Default);

                var workspace = new WorkspaceSerializationService().Deserialize(Path.Combine(folder, PathExtension.FileNameOfProto));

                // The example report has two projects, and each has exactly one product and one
                // block diagram.
                Assert.Equal(2, workspace.Projects.Count);
                foreach (var project in workspace.Projects)
                {
                    var product = project.Products.Single();
                    Assert.NotEmpty(product.ChannelWiringChannelDefinitions);
                    Assert.Equal(product.Id, project.BlockDiagramsData.Single().CalcProduct);
                    // Results are nested dictionaries keyed by OrderId: the project's result is
                    // found by project id, the product's by product id, and each channel's by its
                    // channel number as a string.
                    var result = (ProjectLevelResultRTO)workspace.CalculationResults.Single(x => x.CalcProjectId == project.Id).CalculationResult;
                    var channels = result.SubCalculationResultsDict.Single(x => x.OrderId == product.Id).CalculationResult.SubCalculationResultsDict;
                    // Channel results must come in the same order as the product's channel
                    // definitions.
                    Assert.Equal(product.ChannelWiringChannelDefinitions.Select(x => x.ChannelNumber.ToString()), channels.Select(x => x.OrderId));
                    Assert.All(channels, x => Assert.NotEmpty(x.CalculationResult.ResultGroups.Single().Results));
                    Assert.All(channels, x => Assert.IsType<NoChartConfigurationRTO>(x.CalculationResult.ChartB));
                    Assert.IsType<NoChartConfigurationRTO>(result.ChartA);
                }
            }
            finally
            {
                // The recursive delete runs even when an assertion has failed.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        // Results: the TINA links, read from the stand-in export that the viewer's App.config
        // setting names (this test assembly runs with that config).
        [Fact]
        public void Tina_links_load_from_the_configured_export()
        {
            var tina = new TinaLinkImportService();
            // Before LoadTinaData is called there is no data, so parsing returns an empty list and
            // does not throw.
            Assert.Empty(tina.ParseTinaLinks("Switch A"));
            tina.LoadTinaData();
            Assert.True(tina.IsProductContained("Switch B (V 2) (Draft)"));
            // A bare "Switch" is not found, so the lookup is not a prefix or substring match.
            Assert.False(tina.IsProductContained("Switch"));
            // A product's links start with the product itself, followed by its model links; index
            // 1 is the TINA model.
            Assert.Equal(new[] { "Switch A", "Switch A TINA model", "Switch A thermal model" }, tina.ParseTinaLinks("Switch A").Select(l => l.SimulationName));
            Assert.Equal("https://models.example/switch-a/tina-model.zip", tina.ParseTinaLinks("Switch A")[1].Link);
            // A product link with a query string of several parameters.
            tina.LoadTinaData("<rows><row><cell><![CDATA[<a target=\"_blank\" href=\"https://models.example/model?name=switch_c&rev=2\">Switch C</a>]]></cell></row></rows>");
            Assert.True(tina.IsProductContained("Switch C"));
        }

        // Get Support names the files the configured log appenders write.
        [Fact]
        public void Get_support_names_the_log_files()
        {
            // A unique file name keeps parallel or repeated runs from sharing a log.
            var file = Path.Combine(Path.GetTempPath(), "rv-" + Guid.NewGuid().ToString("N") + ".log");
            var appender = new FileAppender { File = file, Layout = new PatternLayout("%m%n") };
            appender.ActivateOptions();
            // The appender is configured in a new, randomly named repository rather than the
            // default one; the assertion expects GetSupportViewModel to find its file anyway.
            BasicConfigurator.Configure(LogManager.CreateRepository(Guid.NewGuid().ToString()), appender);
            try
            {
                Assert.Contains(file, new GetSupportViewModel().LogFiles);
            }
            finally
            {
                // The appender is closed first so that its file handle is released before the
                // delete.
                appender.Close();
                File.Delete(file);
            }
        }
    }
}
