/*
 * Exercises the report data layer outside the viewer with small hand-built values. A workspace
 * model goes through WorkspaceSerializationService to a file and back, and the version file goes
 * through XmlSerializerService. The DTO and RTO helpers for global variables, SCP channels, It
 * curves, product parameters and topologies are checked directly. Each test instance gets its own
 * temp folder from the constructor, and Dispose deletes that folder with everything in it. Error
 * cases come as rows from CalculationErrors: each row is an action plus the CalculationException
 * type and properties it must raise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Exceptions;
using DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;
using DALRITRO.BRIRARA.EasyAPE.Common.Services;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using ReportViewerRTOs.RTOs;
using ReportViewerRTOs.RTOs.Results.Models;
using ReportViewerRTOs.RTOs.Topologies;
using ReportViewerRTOs.Services;
using ReportViewerRTOs.Structs;
using Xunit;

public class ReportDataTests : IDisposable
{
    /// <summary>
    /// The Guid in "N" form gives 32 hex digits without dashes, so no two instances share a folder;
    /// xUnit creates a new instance for each test.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "ReportDataTests_" + Guid.NewGuid().ToString("N"));

    public ReportDataTests() => Directory.CreateDirectory(dir);

    /// <summary>
    /// The recursive delete also removes every file a test wrote; Directory.Delete throws if the
    /// folder no longer exists.
    /// </summary>
    public void Dispose() => Directory.Delete(dir, true);

    // Data.proto written and read back as the import reads it.
    // Not exercised: CalculationResults (CalculationResultRTO reaches BarChartItemRTO.Color, a
    // System.Windows.Media type that cannot load without WPF) and the project's products, BOMs,
    // load list items, block diagrams and TTM data (left empty).
    [Fact]
    public void Workspace_survives_serialize_and_deserialize()
    {
        // The voltage range is 9 to 16 V with an id, so the round trip is checked for both
        // numbers, the unit and the id of the top-level ranges.
        var ranges = new OperatingRangesRTO { Id = "or1", VoltageRangeMin = new PhysicalQuantityRTO(9, "V"), VoltageRangeMax = new PhysicalQuantityRTO(16, "V") };
        var model = new WorkspaceExportModelRTO
        {
            WorkspaceName = "Workspace A",
            OperatingRanges = ranges,
            GlobalVariableValues = { new GlobalVariableValueRTO { Key = "Vbat", Value = "13.5", Unit = "V", SourceValuesString = "12;13.5" } },
            Projects =
            {
                new CalcProjectReportRTO
                {
                    // Id, Name and Module are set on the overview but asserted on the project
                    // itself below, so the project read back must expose its overview's fields.
                    CalcProjectOverview = new CalcProjectOverviewRTO { Id = "p1", Name = "Project 1", Module = "Door" },
                    OperatingRanges = new OperatingRangesRTO { TemperatureRangeMax = new PhysicalQuantityRTO(85, "degC") },
                    StartOfProduction = new DateTime(2020, 5, 1),
                    Quantity = 1000,
                    GlobalVariableValues = { new GlobalVariableValueRTO { Key = "Tamb", Value = "25" } },
                },
            },
            TopologyTypes = new List<string> { "HighSide" },
        };
        // The file is written under the same name the import looks for,
        // PathExtension.FileNameOfProto.
        var path = Path.Combine(dir, PathExtension.FileNameOfProto);
        IWorkspaceSerializationService service = new WorkspaceSerializationService();

        service.Serialize(model, path);
        // Deserialize builds a new object from the file, so every assert below checks what
        // survived the trip, not the instance that was written.
        var read = service.Deserialize(path);

        Assert.Equal("Workspace A", read.WorkspaceName);
        Assert.Equal("or1", read.OperatingRanges.Id);
        Assert.Equal(new[] { 9d, 16d }, new[] { read.OperatingRanges.VoltageRangeMin.Value, read.OperatingRanges.VoltageRangeMax.Value });
        Assert.Equal("V", read.OperatingRanges.VoltageRangeMax.Unit);
        // ToString gives "Key = Value [Unit]", here with Vbat, 13.5 and V.
        Assert.Equal("Vbat = 13.5 [V]", read.GlobalVariableValues.Single().ToString());
        // SourceValuesString "12;13.5" splits at ';' into two entries in their written order.
        Assert.Equal(new[] { "12", "13.5" }, read.GlobalVariableValues.Single().GetSourceValuesAsList());
        var project = read.Projects.Single();
        Assert.Equal(("p1", "Project 1", "Door"), (project.Id, project.Name, project.Module));
        Assert.Equal(85, project.OperatingRanges.TemperatureRangeMax.Value);
        Assert.Equal(new DateTime(2020, 5, 1), project.StartOfProduction);
        Assert.Equal(1000, project.Quantity);
        Assert.Equal("Tamb", project.GlobalVariableValues.Single().Key);
        // No results were set, and the list comes back empty rather than null; Assert.Empty would
        // throw on null.
        Assert.Empty(read.CalculationResults);
        Assert.Equal(new[] { "HighSide" }, read.TopologyTypes);
    }

    // Version.xml as written by XmlSerializerService and read by ImportService.
    [Fact]
    public void Version_file_reads_back_as_the_import_reads_it()
    {
        var path = Path.Combine(dir, PathExtension.VersionFile);
        var service = new XmlSerializerService();

        // Writes the supported version string, which both reads below expect to be "1.0".
        service.Serialize(PathExtension.SupportedVersion, path);

        // Reads the file the way the import does: as a bare XML-serialized string with DTDs
        // prohibited. The service's own Deserialize must agree with that reader.
        using (var reader = new XmlTextReader(path) { DtdProcessing = DtdProcessing.Prohibit })
            Assert.Equal("1.0", (string)new XmlSerializer(typeof(string)).Deserialize(reader));
        Assert.Equal("1.0", service.Deserialize<string>(path));
    }

    [Fact]
    public void Version_file_with_a_DTD_is_refused()
    {
        var path = Path.Combine(dir, PathExtension.VersionFile);
        // The entity v would expand to the version text, so the reader has to refuse the DOCTYPE
        // before any expansion can take place.
        File.WriteAllText(path, "<?xml version=\"1.0\"?><!DOCTYPE string [<!ENTITY v \"1.0\">]><string>&v;</string>");

        // XmlSerializer wraps reader failures in InvalidOperationException; the XmlException about
        // the prohibited DTD is its inner exception.
        var exception = Assert.Throws<InvalidOperationException>(() => new XmlSerializerService().Deserialize<string>(path));
        Assert.Contains("DTD", exception.InnerException.Message);
    }

    // DTO rules the viewer rests on.
    [Fact]
    public void Global_variables_are_read_and_set_by_name_in_invariant_culture()
    {
        // de-DE uses a comma as decimal separator, so "13.5" read with the current culture would
        // not give 13.5. The test proves the DTO parses and formats invariantly, and finally
        // restores the old culture for later tests on this thread.
        var culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            var variables = new GlobalVariablesDTO();
            // Source values "a;;b;" must come back as "a" and "b": the empty pieces between and
            // after the separators are dropped.
            variables.AddValue(new GlobalVariableValueDTO("Vbat", "Battery", "13.5", "V", "a;;b;", true, true));

            Assert.Equal(13.5, variables.GetDouble("Vbat"));
            // SetValue takes text. GetPhysicalQuantity then pairs the new number 14.25 with the
            // unit V given at creation, and GetString returns "14.25" with a point even under
            // de-DE.
            variables.SetValue("Vbat", "14.25");
            var quantity = variables.GetPhysicalQuantity("Vbat");
            Assert.Equal((14.25, "V"), (quantity.Value, quantity.Unit));
            Assert.Equal("14.25", variables.GetString("Vbat"));
            Assert.Equal(new[] { "a", "b" }, variables.GetSourceValue("Vbat"));
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void Topology_keeps_the_channel_of_its_switch_through_protobuf()
    {
        // DeepClone is called with the base type TopologyRTO, so the copy must come back as the
        // derived type and keep T1ChannelNumber 2.
        var read = ProtoBuf.Serializer.DeepClone<TopologyRTO>(new AsyncFlybackCurrentTopologyRTO { T1ChannelNumber = 2 });

        Assert.Equal(2, Assert.IsType<AsyncFlybackCurrentTopologyRTO>(read).T1ChannelNumber);
    }

    [Fact]
    public void Result_group_finds_its_results_with_a_search_parameter()
    {
        // Only this result has a SearchKey, so the group must return it alone and skip the plain
        // "Ta" result.
        var searched = new ResultRTO("Tj") { SearchKey = "Tj", SearchOperator = "<", MinTypMax = "Max" };
        var group = new ResultGroupRTO("G", ReportViewerRTOs.Enums.ResultGroupLevel.Channel) { Results = { searched, new ResultRTO("Ta") } };

        Assert.Equal(new AbstractResultRTO[] { searched }, group.GetResultsWithSearchCriterion());
    }

    [Fact]
    public void MapSecondaries_files_secondaries_under_their_master()
    {
        // The master has one It-curve point: current 2 at 5 ms, index 0. The other channels refer
        // to their master only through a separate object carrying its Id.
        var master = new SCPChannelDTO { Id = "m", ItCurve = { new ItCurveValueDTO(2, 5, 0) } };
        var parallel = new SCPChannelDTO { Id = "p", MasterChannel = new SCPChannelDTO { Id = "m" } };
        var shared = new SCPChannelDTO { Id = "s", MasterSCPChannel = new SCPChannelDTO { Id = "m" } };
        // The channel with id t points at s, not at m, so mapping has to follow a shared-path link
        // to another shared-path channel.
        var nested = new SCPChannelDTO { Id = "t", MasterSCPChannel = new SCPChannelDTO { Id = "s" } };
        var scp = new SCPDTO { Name = "SCP", Channels = { master, parallel, shared, nested } };
        var scenario = new ScenarioDTO { SCPs = new List<SCPInstanceDTO> { new SCPInstanceDTO { Type = scp } } };

        // MapSecondaries returns the scenario it was called on, and calling it a second time must
        // not duplicate or lose links.
        Assert.Same(scenario, scenario.MapSecondaries());
        // Every GetScenarios call maps the cached scenario again; the links stay.
        scenario.MapSecondaries();

        // After mapping, only the master stays in the SCP's channel list. The parallel channel
        // goes under ParallelSecondary, the shared channel under SharedCurrentPathChannels, and t
        // goes under s.
        Assert.Equal(new[] { master }, scp.Channels);
        Assert.Equal(new[] { parallel }, master.ParallelSecondary);
        Assert.Equal(new[] { shared }, master.SharedCurrentPathChannels);
        Assert.Equal(new[] { nested }, shared.SharedCurrentPathChannels);
        // The id-only master objects are replaced by the real master instance, so later edits to
        // the master are seen through these links.
        Assert.Same(master, parallel.MasterChannel);
        Assert.Same(master, shared.MasterSCPChannel);
        // The shared channel's active It curve is the master's, so the master's single point at 5
        // ms shows up here.
        Assert.Equal(5, shared.ActiveItCurve.Single().AbsoluteMilliSeconds);
    }

    [Theory]
    [InlineData(SimulationMode.Repeat, 410)]
    [InlineData(SimulationMode.Extend, 130)]
    [InlineData(null, 110)]
    public void Scp_channel_duration_follows_the_simulation_mode(SimulationMode? mode, double expected)
    {
        // The curve's last point lies at 100 ms. The expected values add up as follows: without
        // CalculationDTO, 10 + 100 = 110; with Extend, 110 + 20 = 130; with Repeat, 10 + 3 × 100 +
        // 2 × 50 = 410.
        var channel = new SCPChannelDTO
        {
            StartDelay = 10, Pause = 50, Repetition = 2, ExtendTime = 20,
            ItCurve = { new ItCurveValueDTO(1, 100, 1), new ItCurveValueDTO(1, 40, 0) },
            CalculationDTO = mode == null ? null : new CalculationDTO { SimulationMode = mode.Value },
        };

        Assert.Equal(expected, channel.Duration);
    }

    [Theory]
    [InlineData(ChannelWiringType.None, false)]
    [InlineData(ChannelWiringType.Channel, false)]
    [InlineData(ChannelWiringType.HalfBridge, true)]
    [InlineData(ChannelWiringType.FullBridge, true)]
    [InlineData(ChannelWiringType.CascadedBridge, true)]
    public void Scp_channel_is_a_bridge_for_the_bridge_wirings_as_its_RTO(ChannelWiringType wiring, bool expected)
    {
        // The RTO value is obtained by casting the DTO enum, so both enums must use the same
        // numbers for the same wirings. Only the three bridge wirings count as bridges in either
        // type.
        Assert.Equal(expected, new SCPChannelDTO { ChannelWiringType = wiring }.IsBridge);
        Assert.Equal(expected, new ScpChannelRTO { ChannelWiringType = (ReportViewerRTOs.Enums.ChannelWiringType)wiring }.IsBridge);
    }

    [Fact]
    public void It_curve_values_carry_the_time_since_the_previous_point()
    {
        // Points lie at 0, 10 and 25 ms. Each delta is the distance to the previous point: 0 for
        // the first, then 10 − 0 = 10 and 25 − 10 = 15.
        var load = new LoadDefinitionOhmicDTO { ItCurve = { new ItCurveValueDTO(5, 0, 0), new ItCurveValueDTO(3, 10, 1), new ItCurveValueDTO(1, 25, 2) } };

        Assert.Equal(new[] { 0d, 10, 15 }, load.CalculatedItCurveValues().Select(x => x.DeltaMilliSeconds()));
        // A load without points yields no values rather than an error.
        Assert.Empty(new LoadDefinitionOhmicDTO().CalculatedItCurveValues());
    }

    [Fact]
    public void Parameters_are_looked_up_by_name()
    {
        // Product P1 is created with 2 channels; the error rows below show that only channel
        // numbers 1 and 2 are accepted.
        var product = new ProductParameterDTO(new ProductInfo("id1", "P1"), 2);
        product.AddTextualParameter("Package", "SO8");

        Assert.Equal("SO8", product.Textual("Package"));
        // An absent parameter is reported quietly here: HasParametric is false and the status is
        // None. Min, Typ and Textual throw instead, as CalculationErrors shows.
        Assert.False(product.HasParametric("Rdson"));
        Assert.Equal(ParametricStatus.None, product.MinStatus("Rdson"));
        Assert.Equal(ParametricStatus.None, product.GetChannelParameter(2).MaxStatus("Rdson"));
    }

    [Fact]
    public void Topology_lists_and_display_names()
    {
        var all = TopologyExtensions.GetAllTopologies();

        // There are 37 distinct topologies and None is not among them. Each one has a non-empty
        // display name, and no two share a name.
        Assert.Equal(37, all.Distinct().Count());
        Assert.DoesNotContain(Topology.None, all);
        Assert.Equal(all.Count, all.Select(t => t.GetTopologyAsDisplayName()).Where(n => n != "").Distinct().Count());
        Assert.Equal("3-Phase Bridge", Topology.ThreePhaseBridge.GetTopologyAsDisplayName());
        // Template topologies are all topologies except these four, in the same order, because
        // Assert.Equal compares the sequences element by element.
        Assert.Equal(all.Except(new[] { Topology.HighSide, Topology.LowSide, Topology.Auxiliary, Topology.CommunicationAndPeripherals }), TopologyExtensions.GetTopologiesForTemplates());
        Assert.True(TopologyExtensions.IsSystemTopology(Topology.CascadedBridge));
        // The double high-side gate driver accepts HighSide, while the back-to-back common-drain
        // driver does not accept LowSide.
        Assert.True(Topology.CfgGateDriverDoubleHighSide.SupportsTopology(Topology.HighSide));
        Assert.False(Topology.CfgGateDriverBackToBackCommonDrain.SupportsTopology(Topology.LowSide));
    }

    // Error paths.
#pragma warning disable CS0618
    [Theory]
    [InlineData(Topology.ExternalDriver)]
    [InlineData((Topology)999)]
#pragma warning restore CS0618
    public void Topology_without_display_name_throws(Topology topology)
    {
        // Both ExternalDriver, whose use needs the obsolete-member warning CS0618 switched off,
        // and a cast number with no display name must throw rather than return text.
        Assert.Throws<ArgumentOutOfRangeException>(() => topology.GetTopologyAsDisplayName());
    }

    /// <summary>
    /// Each row pairs a failing call with the expected exception type and the exception's
    /// properties as "key=value", in the order the exception holds them. Rows are built when xUnit
    /// enumerates the data, and each captures the shared variables and product.
    /// </summary>
    public static IEnumerable<object[]> CalculationErrors()
    {
        // Only Vbat exists, so reading Vmax fails as missing and adding a second Vbat fails as a
        // duplicate.
        var variables = new GlobalVariablesDTO(new List<GlobalVariableValueDTO> { new GlobalVariableValueDTO { Key = "Vbat" } });
        var product = new ProductParameterDTO(new ProductInfo("id1", "P1"), 2);
        yield return Error(() => variables.GetString("Vmax"), CalculationException.ExceptionType.GlobalVariableDoesNotExist, "key=Vmax");
        yield return Error(() => variables.AddValue(new GlobalVariableValueDTO { Key = "Vbat" }), CalculationException.ExceptionType.GlobalVariableAlreadyExists, "key=Vbat");
        yield return Error(() => product.Min("Rdson"), CalculationException.ExceptionType.ProductHasNoParameter, "productName=P1", "parameterName=Rdson");
        yield return Error(() => product.Textual("Package"), CalculationException.ExceptionType.ProductHasNoParameter, "productName=P1", "parameterName=Package");
        // Channel 1 exists but has no Ilim, which gives ChannelHasNoParameter. Channels 3 and 0
        // lie outside 1..2 and give ChannelNumberDoesNotExist, both on read and on set.
        yield return Error(() => product.GetChannelParameter(1).Typ("Ilim"), CalculationException.ExceptionType.ChannelHasNoParameter, "productName=P1", "channelNumber=1", "parameterName=Ilim");
        yield return Error(() => product.GetChannelParameter(3), CalculationException.ExceptionType.ChannelNumberDoesNotExist, "number=3");
        yield return Error(() => product.SetChannelTypeParameter(0, new ChannelTypeParameterDTO("T")), CalculationException.ExceptionType.ChannelNumberDoesNotExist, "number=0");
    }

    /// <summary>
    /// Packs one row as the three arguments of Missing_names_raise_calculation_exceptions; params
    /// lets each row list as many properties as its exception carries.
    /// </summary>
    private static object[] Error(Action action, CalculationException.ExceptionType type, params string[] properties) => new object[] { action, type, properties };

    [Theory]
    [MemberData(nameof(CalculationErrors))]
    public void Missing_names_raise_calculation_exceptions(Action action, CalculationException.ExceptionType type, string[] properties)
    {
        // Assert.Throws requires exactly CalculationException and rejects subtypes.
        var exception = Assert.Throws<CalculationException>(action);

        Assert.Equal(type, exception.UsedExceptionType);
        // Properties are compared as an ordered sequence of "Key=Value" strings, so both order and
        // count must match.
        Assert.Equal(properties, exception.Properties.Select(x => x.Key + "=" + x.Value));
    }
}
