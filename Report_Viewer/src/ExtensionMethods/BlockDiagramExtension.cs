/*
 * Maps block diagram data to display resources: a Topology value to the file name of its diagram
 * image, and a channel's load to a load image path and matching tooltip text. The two channel
 * methods use the same branching, so a change to the CAN/LIN test or to the accepted load range
 * has to be made in both to keep image and tooltip in step. Unknown values throw
 * ArgumentOutOfRangeException instead of falling back to an image.
 */
using System;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using Topology = DALRITRO.BRIRARA.EasyAPE.Common.Enums.Topology;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    public static class BlockDiagramExtension
    {
        private const string ResourcePath = @"/Report-Viewer;component/Resources/BlockDiagram/";

        /// <summary>
        /// Returns only a bare file name, not a full resource path. None gives an empty string, so
        /// the caller gets no image. Any value without a case below, including one cast from an
        /// out-of-range integer, reaches the default and throws.
        /// </summary>
        public static string GetTopologyImage(this Topology topology)
        {
            switch (topology)
            {
                case Topology.None:
                    return string.Empty;
                case Topology.HighSide:
                    return "HighSide.png";
                case Topology.LowSide:
                    return "LowSide.png";
                case Topology.HalfBridge:
                    return "Half_Bridge.png";
                case Topology.FullBridge:
                    return "Full_Bridge.png";
                case Topology.ThreePhaseBridge:
                    return "3Phase_Bridge.png";
                case Topology.AsyncBoostCurrent:
                    return "Async_Boost_Current.png";
                case Topology.AsyncBoostVoltage:
                    return "Async_Boost_Voltage.png";
                case Topology.SyncBoostCurrent:
                    return "Sync_Boost_Current.png";
                case Topology.SyncBoostVoltage:
                    return "Sync_Boost_Voltage.png";
                case Topology.SyncBuckVoltage:
                    return "Sync_Buck_Voltage.png";
                case Topology.SyncSepicVoltage:
                    return "Sync_Sepic_Voltage.png";
                case Topology.SyncHBridgeVoltage:
                    return "Sync_H-Bridge_Voltage.png";
                // SyncDownBoostVoltage is drawn with the same image file as SyncBuckVoltage.
                case Topology.SyncDownBoostVoltage:
                    return "Sync_Buck_Voltage.png";
                case Topology.AsyncSepicVoltage:
                    return "Async_Sepic_Voltage.png";
                case Topology.SyncBuckCurrent:
                    return "Sync_Buck_Current.png";
                case Topology.SyncBoostBatterieCurrent:
                    return "Sync_Boost_Batterie_Current.png";
                case Topology.SyncSepicCurrent:
                    return "Sync_Sepic_Current.png";
                case Topology.SyncFlybackCurrent:
                    return "Sync_FlyBack_Current.png";
                case Topology.SyncHBridgeCurrent:
                    return "Sync_H-Bridge_Current.png";
                case Topology.AsyncBuckCurrent:
                    return "Async_Buck_Current.png";
                case Topology.AsyncBoostBatterieCurrent:
                    return "Async_Boost_Batterie_Current.png";
                case Topology.AsyncSepicCurrent:
                    return "Async_Sepic_Current.png";
                case Topology.AsyncFlybackCurrent:
                    return "Async_FlyBack_Current.png";
                case Topology.Auxiliary:
                    return "Auxiliary.png";
                case Topology.CommunicationAndPeripherals:
                    return "Communication_Peripherals.png";
                case Topology.AsyncBatterieBuckCurrent:
                    return "Async_Batterie_Buck_Current.png";
                case Topology.LcsHighSide:
                    return "LCS_HighSide.png";
                case Topology.LcsLowSide:
                    return "LCS_LowSide.png";
                case Topology.VoltageRegulator:
                    return "Voltage_Regulator.png";

                case Topology.VoltageRegulatorExternalTransistor:
                    return "Voltage_Regulator_External_Transistor.png";
                case Topology.LcsExternalTransistor:
                    return "LCS_External_Transistor.png";
                case Topology.LcsHighSidePowerOffloading:
                    return "LCS_High_Side_Power_offloading.png";
                case Topology.CascadedBridge:
                    return "CascadedBridge.png";
                case Topology.GateDriverBackToBackCommonSource:
                    return "GateDriverBackToBackCommonSource.png";
                case Topology.GateDriverHighSide:
                    return "GateDriverHighSide.png";
                case Topology.CfgGateDriverDoubleHighSide:
                    return "CfgGateDriverDoubleHighSide.png";
                case Topology.CfgGateDriverBackToBackCommonDrain:
                    return "CfgGateDriverBackToBackCommonDrain.png";
                default:
                    // The parameter name matches the method argument, and the offending value is
                    // attached as the exception's actual value.
                    throw new ArgumentOutOfRangeException("topology", topology, null);
            }
        }

        /// <summary>
        /// Returns channel config image
        /// </summary>
        public static string GetTopologyConfigImage(this BlockDiagramChannelDTO channelDTO)
        {
            // A channel without a topology gets no image, whatever its load; the load is read only
            // after this check.
            if (channelDTO.Topology != null)
            {
                // LoadType here is the load definition object; its own LoadType property holds the
                // enum that picks the branch.
                var load = channelDTO.LoadType;
                switch (load.LoadType)
                {
                    case DALRITRO.BRIRARA.EasyAPE.Common.Enums.LoadType.Communication:
                        // Communication loads must be LoadDefinitionCommunicationDTO instances,
                        // otherwise the as-cast yields null and reading Type throws. The
                        // comparison is exact and case-sensitive, so only "CAN" gives the CAN
                        // symbol; any other text, including null, gets the LIN symbol.
                        if ((load as LoadDefinitionCommunicationDTO).Type == "CAN")
                            return @"/Report-Viewer;component/Resources/BlockDiagram/can_symbol.jpg";
                        return @"/Report-Viewer;component/Resources/BlockDiagram/lin_symbol.png";
                    default:
                        // Catches enum values cast from integers: anything whose numeric value is
                        // negative or above Communication throws before ToImagePath is asked to
                        // map it.
                        if (load.LoadType < 0 || load.LoadType > DALRITRO.BRIRARA.EasyAPE.Common.Enums.LoadType.Communication)
                            throw new ArgumentOutOfRangeException();
                        return load.LoadType.ToImagePath();
                }
            }
            return string.Empty;
        }
        public static string GetTopologyConfigImageToolTip(this BlockDiagramChannelDTO channelDTO)
        {
            
            if (channelDTO.Topology != null)
            {
                var load = channelDTO.LoadType;
                switch (load.LoadType)
                {
                    
                    case DALRITRO.BRIRARA.EasyAPE.Common.Enums.LoadType.Communication:
                        // Same CAN test as the image method, so the text agrees with the image;
                        // for example, Type "can" in lower case yields "LIN".
                        if ((load as LoadDefinitionCommunicationDTO).Type == "CAN")
                            return "CAN";
                        return "LIN";
                    default:
                        if (load.LoadType < 0 || load.LoadType > DALRITRO.BRIRARA.EasyAPE.Common.Enums.LoadType.Communication)
                            throw new ArgumentOutOfRangeException();
                        // Wording for every non-communication load comes from ToToolTipText, after
                        // the same range check as the image path.
                        return load.LoadType.ToToolTipText();
                }
            }
            return string.Empty;
        }
    }
}
