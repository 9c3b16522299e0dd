/*
 * Converts report-viewer RTO objects into query-service DTO types through one process-wide
 * AutoMapper configuration. The static constructor registers the local profile and a calculation
 * profile before the first call to MapRtoToDto, checks the local profile's maps, and logs a
 * mismatch instead of throwing. Every conversion then goes through MapRtoToDto, which looks up the
 * type map for the given source and target pair. The profile pairs each RTO with its DTO by
 * member-name convention, and uses Include chains so that topology, load definition, result and
 * chart objects held through a base type come out as the matching derived DTO.
 */
using System;
using AutoMapper;
using log4net;
using Report_Viewer.Calculation.ProductCalculation.Charts;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using ReportViewerRTOs.RTOs;
using ReportViewerRTOs.RTOs.charts;
using ReportViewerRTOs.RTOs.LoadDefinitions;
using ReportViewerRTOs.RTOs.Results.Models;
using ReportViewerRTOs.RTOs.Topologies;
using ReportViewerRTOs.Structs;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    /// <summary>
    /// Class which provides extension methods for mapping RTO to DTO objects.
    /// </summary>
    public static class RtoDtoMapExtension
    {
        /// <summary>
        /// Logger instance.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Static constructor of the <see cref="RtoDtoMapExtension"/> class .
        /// </summary>
        static RtoDtoMapExtension()
        {
            // One Initialize holds both profiles; a second Initialize would throw.
            Mapper.Initialize(cfg =>
            {
                // The profile's constructor runs here, so every CreateMap call below takes effect
                // once, when the static constructor runs before the first use of this class.
                cfg.AddProfile<RtoDtoProfile>();
                // Its maps share the same static Mapper, so MapRtoToDto can also resolve the pairs
                // it defines, but the check below validates only RtoDtoProfile and leaves this
                // profile's maps unchecked.
                cfg.AddProfile<CalculationMapExtension.EasyAPECalculationProfile>();
            });

            // The check is wrapped because an exception escaping a static constructor would leave
            // the class unusable, and every later call would then end in a
            // TypeInitializationException.
            try
            {
                // Checking the configuration of the Automapper
                Mapper.Configuration.AssertConfigurationIsValid<RtoDtoProfile>();
            }
            catch (Exception exception)
            {
                // Validation reports destination members that no convention or option fills;
                // mapping still runs afterwards, and such members keep whatever value the
                // destination object starts with.
                Log.Warn("Automapper found that the configuration is not fully valid. Application must be not affected nevertheless configuration should be checked.", exception);
            }
        }

        /// <summary>
        /// Method which maps the specified source object to new instance of the <typeparamref name="TTarget"/> type.
        /// </summary>
        /// <typeparam name="TSource">The generic type of the source object.</typeparam>
        /// <typeparam name="TTarget">The generic type of the destination object.</typeparam>
        /// <param name="source">The source object which should be mapped to the destination object.</param>
        /// <returns>The instance of the new object with all properties of the source object.</returns>
        public static TTarget MapRtoToDto<TSource,TTarget>(this TSource source)
        {
            // Both type arguments must be written at the call, as in
            // scenario.MapRtoToDto<ScenarioRTO, ScenarioDTO>(), because C# cannot infer TTarget
            // from the argument. A pair with no map registered above fails here at run time rather
            // than at compile time, since TSource is unconstrained.
            return Mapper.Map<TSource, TTarget>(source);
        }

        /// <summary>
        /// The class holds all the profiles which defines the kind of mapping between the different RTO and DTO objects.
        /// </summary>
        internal class RtoDtoProfile : Profile
        {
            /// <summary>
            /// Constructor where the mapping is configured.
            /// </summary>
            public RtoDtoProfile()
            {
                // The target is spelled with its full namespace so this map points at the
                // QueryServices.DTOs type, whatever same-named types the other imported namespaces
                // hold.
                CreateMap<GlobalVariableValueRTO, DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.GlobalVariableValueDTO>();
                // Each plain CreateMap copies members whose names match between source and target,
                // including flattened names, and adds no other rules.
                CreateMap<PhysicalQuantityRTO, PhysicalQuantity>();
                CreateMap<OperatingRangesRTO, OperatingRangesDTO>();
                CreateMap<CalcProjectReportRTO, CalcProjectReportDTO>();
                CreateMap<ScenarioRTO, ScenarioDTO>();
                // Nested objects whose source and target types differ are converted only through
                // their own registered map, so each such type in a mapped object graph needs a
                // line of its own here.
                CreateMap<ScpInstanceRTO, SCPInstanceDTO>();
                CreateMap<ScpRTO, SCPDTO>();
                CreateMap<ScpChannelRTO, SCPChannelDTO>();
                CreateMap<ProductChannelInformationRTO,ProductChannelInformationDTO>();
                CreateMap<CalculationRTO, CalculationDTO>();
                CreateMap<ScenarioItCurveItemRTO, ScenarioItCurveItemDTO>();
                CreateMap<ItCurveChannelRTO, ItCurveChannelDTO>();
                CreateMap<UserRTO, UserDTO>();
                CreateMap<CalcProjectOverviewRTO, CalcProjectOverviewDTO>();
                // The Error type nested in this class has its own map further down, because a
                // nested type pair needs a registration just as a top-level one does.
                CreateMap<CalcProductRTO, CalcProductDTO>();
                CreateMap<CalcParameterValueRTO, CalcParameterValueDTO>();
                CreateMap<ProductParameterValueDetailRTO, ProductParameterValueDetailDTO>();
                CreateMap<ParameterOverviewRTO, ParameterOverviewDTO>();
                CreateMap<ProductInfoRTO, ProductInfo>();
                CreateMap<AssignedLoadListItemRTO, AssignedLoadListItemDTO>();
                CreateMap<LoadlistItemDetailRTO, LoadlistItemDetailDTO>();
                CreateMap<CalcSubProductInfoRTO, CalcSubProductInfoDTO>();
                CreateMap<ProductParameterRTO, ProductParameterDTO>();
                // Channel definitions are registered like every other pair; a new RTO and DTO pair
                // must be added to this list before MapRtoToDto can convert it.
                CreateMap<ChannelDefinitionRTO, ChannelDefinitionDTO>();

                // Mapping through the base pair picks the derived map from the object's runtime
                // type. For example, a TopologyRTO variable holding a FullBridgeTopologyRTO,
                // passed as MapRtoToDto<TopologyRTO, TopologyDTO>, yields a FullBridgeTopologyDTO.
                // A subtype missing from this list is handled by the base map alone when reached
                // through a TopologyRTO-typed value.
                CreateMap<TopologyRTO, TopologyDTO>()
                    .Include<HighSideTopologyRTO, HighSideTopologyDTO>()
                    .Include<LowSideTopologyRTO, LowSideTopologyDTO>()
                    .Include<AuxiliaryTopologyRTO, AuxiliaryTopologyDTO>()
                    .Include<CommunicationAndPeripheralsTopologyRTO, CommunicationAndPeripheralsTopologyDTO>()
                    .Include<HalfBridgeTopologyRTO, HalfBridgeTopologyDTO>()
                    .Include<FullBridgeTopologyRTO, FullBridgeTopologyDTO>()
                    .Include<ThreePhaseBridgeTopologyRTO, ThreePhaseBridgeTopologyDTO>()
                    .Include<AsyncBoostCurrentTopologyRTO, AsyncBoostCurrentTopologyDTO>()
                    .Include<AsyncBoostVoltageTopologyRTO, AsyncBoostVoltageTopologyDTO>()
                    .Include<SyncBoostCurrentTopologyRTO, SyncBoostCurrentTopologyDTO>()
                    .Include<SyncBoostVoltageTopologyRTO, SyncBoostVoltageTopologyDTO>()
                    .Include<AsyncBuckCurrentTopologyRTO, AsyncBuckCurrentTopologyDTO>()
                    .Include<AsyncBuckVoltageTopologyRTO, AsyncBuckVoltageTopologyDTO>()
                    .Include<SyncBuckCurrentTopologyRTO, SyncBuckCurrentTopologyDTO>()
                    .Include<SyncBuckVoltageTopologyRTO, SyncBuckVoltageTopologyDTO>()
                    .Include<AsyncSepicCurrentTopologyRTO, AsyncSepicCurrentTopologyDTO>()
                    .Include<AsyncSepicVoltageTopologyRTO, AsyncSepicVoltageTopologyDTO>()
                    .Include<SyncSepicCurrentTopologyRTO, SyncSepicCurrentTopologyDTO>()
                    .Include<SyncSepicVoltageTopologyRTO, SyncSepicVoltageTopologyDTO>()
                    .Include<AsyncBatterieBuckCurrentTopologyRTO, AsyncBatterieBuckCurrentTopologyDTO>()
                    .Include<AsyncFlybackCurrentTopologyRTO, AsyncFlybackCurrentTopologyDTO>()
                    .Include<SyncFlybackCurrentTopologyRTO, SyncFlybackCurrentTopologyDTO>()
                    .Include<AsyncBoostBatterieCurrentTopologyRTO, AsyncBoostBatterieCurrentTopologyDTO>()
                    .Include<SyncBoostBatterieCurrentTopologyRTO, SyncBoostBatterieCurrentTopologyDTO>()
                    .Include<SyncHBridgeVoltageTopologyRTO, SyncHBridgeVoltageTopologyDTO>()
                    .Include<SyncHBridgeCurrentTopologyRTO, SyncHBridgeCurrentTopologyDTO>()
                    .Include<LcsHighSideTopologyRTO, LcsHighSideTopologyDTO>()
                    .Include<LcsLowSideTopologyRTO, LcsLowSideTopologyDTO>()
                    .Include<LcsExternalTransistorTopologyRTO, LcsExternalTransistorTopologyDTO>()
                    .Include<LcsHighSidePowerOffloadingTopologyRTO, LcsHighSidePowerOffloadingTopologyDTO>()
                    .Include<VoltageRegulatorTopologyRTO, VoltageRegulatorTopologyDTO>()
                    .Include<VoltageRegulatorExternalTransistorTopologyRTO, VoltageRegulatorExternalTransistorTopologyDTO>()
                    .Include<CascadedBridgeTopologyRTO, CascadedBridgeTopologyDTO>()
                    .Include<GateDriverBackToBackCommonSourceTopologyRTO, GateDriverBackToBackCommonSourceTopologyDTO>()
                    .Include<GateDriverHighSideTopologyRTO, GateDriverHighSideTopologyDTO>()
                    .Include<CfgGateDriverDoubleHighSideTopologyRTO, CfgGateDriverDoubleHighSideTopologyDTO>()
                    .Include<CfgGateDriverBackToBackCommonDrainTopologyRTO, CfgGateDriverBackToBackCommonDrainTopologyDTO>();

                // Each pair named in the Include list needs its own map, and these lines supply
                // them. Adding a topology type therefore means one Include line above and one
                // CreateMap line here.
                CreateMap<HighSideTopologyRTO, HighSideTopologyDTO>();
                CreateMap<LowSideTopologyRTO, LowSideTopologyDTO>();
                CreateMap<AuxiliaryTopologyRTO, AuxiliaryTopologyDTO>();
                CreateMap<CommunicationAndPeripheralsTopologyRTO, CommunicationAndPeripheralsTopologyDTO>();
                CreateMap<HalfBridgeTopologyRTO, HalfBridgeTopologyDTO>();
                CreateMap<FullBridgeTopologyRTO, FullBridgeTopologyDTO>();
                CreateMap<ThreePhaseBridgeTopologyRTO, ThreePhaseBridgeTopologyDTO>();
                // The boost, buck, sepic, flyback and H-bridge variants each keep separate current
                // and voltage types, so each combination needs its own pair in both lists.
                CreateMap<AsyncBoostCurrentTopologyRTO, AsyncBoostCurrentTopologyDTO>();
                CreateMap<AsyncBoostVoltageTopologyRTO, AsyncBoostVoltageTopologyDTO>();
                CreateMap<SyncBoostCurrentTopologyRTO, SyncBoostCurrentTopologyDTO>();
                CreateMap<SyncBoostVoltageTopologyRTO, SyncBoostVoltageTopologyDTO>();
                CreateMap<AsyncBuckCurrentTopologyRTO, AsyncBuckCurrentTopologyDTO>();
                CreateMap<AsyncBuckVoltageTopologyRTO, AsyncBuckVoltageTopologyDTO>();
                CreateMap<SyncBuckCurrentTopologyRTO, SyncBuckCurrentTopologyDTO>();
                CreateMap<SyncBuckVoltageTopologyRTO, SyncBuckVoltageTopologyDTO>();
                CreateMap<AsyncSepicCurrentTopologyRTO, AsyncSepicCurrentTopologyDTO>();
                CreateMap<AsyncSepicVoltageTopologyRTO, AsyncSepicVoltageTopologyDTO>();
                CreateMap<SyncSepicCurrentTopologyRTO, SyncSepicCurrentTopologyDTO>();
                CreateMap<SyncSepicVoltageTopologyRTO, SyncSepicVoltageTopologyDTO>();
                CreateMap<AsyncBatterieBuckCurrentTopologyRTO, AsyncBatterieBuckCurrentTopologyDTO>();
                CreateMap<AsyncFlybackCurrentTopologyRTO, AsyncFlybackCurrentTopologyDTO>();
                CreateMap<SyncFlybackCurrentTopologyRTO, SyncFlybackCurrentTopologyDTO>();
                CreateMap<AsyncBoostBatterieCurrentTopologyRTO, AsyncBoostBatterieCurrentTopologyDTO>();
                CreateMap<SyncBoostBatterieCurrentTopologyRTO, SyncBoostBatterieCurrentTopologyDTO>();
                CreateMap<SyncHBridgeVoltageTopologyRTO, SyncHBridgeVoltageTopologyDTO>();
                CreateMap<SyncHBridgeCurrentTopologyRTO, SyncHBridgeCurrentTopologyDTO>();
                CreateMap<LcsHighSideTopologyRTO, LcsHighSideTopologyDTO>();
                CreateMap<LcsLowSideTopologyRTO, LcsLowSideTopologyDTO>();
                CreateMap<LcsExternalTransistorTopologyRTO, LcsExternalTransistorTopologyDTO>();
                CreateMap<LcsHighSidePowerOffloadingTopologyRTO, LcsHighSidePowerOffloadingTopologyDTO>();
                CreateMap<VoltageRegulatorTopologyRTO, VoltageRegulatorTopologyDTO>();
                CreateMap<VoltageRegulatorExternalTransistorTopologyRTO, VoltageRegulatorExternalTransistorTopologyDTO>();
                CreateMap<CascadedBridgeTopologyRTO, CascadedBridgeTopologyDTO>();
                CreateMap<GateDriverBackToBackCommonSourceTopologyRTO, GateDriverBackToBackCommonSourceTopologyDTO>();
                CreateMap<GateDriverHighSideTopologyRTO, GateDriverHighSideTopologyDTO>();
                CreateMap<CfgGateDriverDoubleHighSideTopologyRTO, CfgGateDriverDoubleHighSideTopologyDTO>();
                // This is the last derived topology map and matches the final Include above; the
                // two lists must stay in step.
                CreateMap<CfgGateDriverBackToBackCommonDrainTopologyRTO, CfgGateDriverBackToBackCommonDrainTopologyDTO>();

                // The same runtime-type dispatch as for topologies applies, so a
                // LoadDefinitionRTO-typed value holding, for example, a motor load becomes a
                // LoadDefinitionMotorDTO.
                CreateMap<LoadDefinitionRTO, LoadDefinitionDTO>()
                    .Include<LoadDefinitionOhmicRTO, LoadDefinitionOhmicDTO>()
                    .Include<LoadDefinitionBulbRTO, LoadDefinitionBulbDTO>()
                    .Include<LoadDefinitionLedRTO, LoadDefinitionLedDTO>()
                    .Include<LoadDefinitionCommunicationRTO, LoadDefinitionCommunicationDTO>()
                    .Include<LoadDefinitionElectronicRTO, LoadDefinitionElectronicDTO>()
                    .Include<LoadDefinitionMotorRTO, LoadDefinitionMotorDTO>()
                    .Include<LoadDefinitionRelaisRTO, LoadDefinitionRelaisDTO>()
                    .Include<LoadDefinitionSupplyRTO, LoadDefinitionSupplyDTO>();

                // These derived load maps satisfy the Include list above, one per subtype.
                CreateMap<LoadDefinitionOhmicRTO, LoadDefinitionOhmicDTO>();
                CreateMap<LoadDefinitionBulbRTO, LoadDefinitionBulbDTO>();
                // Ignoring LedConfiguration leaves that DTO member at its starting value and keeps
                // validation from reporting it as unmapped. The members inherited from the base
                // load definition are still copied.
                CreateMap<LoadDefinitionLedRTO, LoadDefinitionLedDTO>()
                    .ForMember(x => x.LedConfiguration, opt => opt.Ignore());
                CreateMap<LoadDefinitionCommunicationRTO, LoadDefinitionCommunicationDTO>();
                CreateMap<LoadDefinitionElectronicRTO, LoadDefinitionElectronicDTO>();
                CreateMap<LoadDefinitionMotorRTO, LoadDefinitionMotorDTO>();
                CreateMap<LoadDefinitionRelaisRTO, LoadDefinitionRelaisDTO>();
                CreateMap<LoadDefinitionSupplyRTO, LoadDefinitionSupplyDTO>();

                // Curve values and channel-type parameters are registered separately so that
                // nested members of these types can be converted.
                CreateMap<ItCurveValueRTO, ItCurveValueDTO>();
                CreateMap<ChannelTypeParameterRTO, ChannelTypeParameterDTO>();

                // The nested Error classes are mapped as their own pair, since a same-named nested
                // type on each side does not map without a registration.
                CreateMap<CalcProductRTO.Error, CalcProductDTO.Error>();
                CreateMap<TtmFilesMappingRTO, TtmFilesMappingDTO>();
                CreateMap<CalcProductBomRTO, CalcProductBomDTO>();
                CreateMap<CalcProductBlockDiagramRTO, CalcProductBlockDiagramDTO>();
                CreateMap<BlockDiagramChannelRTO, BlockDiagramChannelDTO>();
                // The target type has no DTO suffix, but it is matched the same way by member
                // names.
                CreateMap<CalcProjectCalculationKeyValuePairRTO, CalcProjectCalculationKeyValuePair>();
                // A CalculationResultRTO-typed value is turned into a project, product or channel
                // level result according to its runtime type. The derived maps are registered
                // below, and AutoMapper settles Include links only after the whole profile is
                // built.
                CreateMap<CalculationResultRTO, CalculationResult>()
                    .Include<ProjectLevelResultRTO, ProjectLevelResult>()
                    .Include<ProductLevelResultRTO, ProductLevelResult>()
                    .Include<ChannelLevelResultRTO, ChannelLevelResult>();

                // The workspace and project analysis objects and their bar-chart series and chart
                // data are each mapped as a separate pair, so nested chart data inside an analysis
                // object can be converted.
                CreateMap<WorkspaceAnalysisDataRTO, WorkspaceAnalysisData>();
                CreateMap<WorkspaceAnalysisBarChartSeriesDataRTO, WorkspaceAnalysisBarChartSeriesData>();
                CreateMap<WorkspaceAnalysisBarChartDataRTO, WorkspaceAnalysisBarChartData>();
                CreateMap<ProjectAnalysisDataRTO, ProjectAnalysisData>();
                CreateMap<ProjectAnalysisBarChartSeriesDataRTO, ProjectAnalysisBarChartSeriesData>();
                CreateMap<ProjectAnalysisBarChartDataRTO, ProjectAnalysisBarChartData>();
                // Best-performer identification is registered in the same way, so it converts
                // wherever it appears in these graphs.
                CreateMap<BestPerformerIdentificationRTO, BestPerformerIdentification>();

                // These three maps are the targets of the CalculationResultRTO Include list above.
                CreateMap<ProjectLevelResultRTO, ProjectLevelResult>();
                CreateMap<ProductLevelResultRTO, ProductLevelResult>();
                CreateMap<ChannelLevelResultRTO, ChannelLevelResult>();

                // The concrete chart configurations and their bar and line items are mapped first;
                // the interface map below dispatches to them.
                CreateMap<NoChartConfigurationRTO, NoChartConfiguration>();
                CreateMap<LineChartConfigurationRTO, LineChartConfiguration>();
                CreateMap<BarChartConfigurationRTO, BarChartConfiguration>();
                CreateMap<BarChartItemRTO, BarChartItem>();
                CreateMap<LineChartItemRTO, LineChartItem>();
                // The destination here is an interface, so the Include list selects the concrete
                // configuration to build from the runtime type. For example, a
                // LineChartConfigurationRTO held as IChartConfigurationRTO becomes a
                // LineChartConfiguration.
                CreateMap<IChartConfigurationRTO, IChartConfiguration>()
                    .Include<NoChartConfigurationRTO, NoChartConfiguration>()
                    .Include<LineChartConfigurationRTO, LineChartConfiguration>()
                    .Include<BarChartConfigurationRTO, BarChartConfiguration>();

                // Result groups and the result dictionary are plain pairs that convert the
                // containers holding the result objects below.
                CreateMap<ResultGroupRTO, ResultGroup>();
                CreateMap<CalculationResultDictRTO, CalculationResultDict>();
                // These four result maps, together with the ResultRTO map, serve as the derived
                // targets of the AbstractResultRTO Include list.
                CreateMap<TtmResultRTO, TtmResult>();
                CreateMap<KilisResultRTO, KilisResult>();
                CreateMap<BlockDiagramResultRTO, BlockDiagramResult>();
                CreateMap<TextualResultRTO, TextualResult>();

                // The member names differ, so convention alone would leave infoText unfilled. The
                // lambda receives the ResultRTO and reads InfoTextField from it.
                CreateMap<ResultRTO, Result>().ForMember(x => x.infoText, opt => opt.MapFrom(dest => dest.InfoTextField));
                // Any AbstractResultRTO-typed value becomes the matching derived result, whether
                // it is a block diagram, TTM, Kilis, textual or plain result, according to its
                // runtime type.
                CreateMap<AbstractResultRTO, AbstractResult>()
                    .Include<BlockDiagramResultRTO, BlockDiagramResult>()
                    .Include<TtmResultRTO, TtmResult>()
                    .Include<KilisResultRTO, KilisResult>()
                    .Include<TextualResultRTO, TextualResult>()
                    .Include<ResultRTO, Result>();

                // The workspace export model is a plain pair, converted by matching member names
                // only.
                CreateMap<WorkspaceExportModelRTO, WorkspaceExportModel>();
            }
        }
    }
}
