/*
 * Maps each Topology value to a display label and groups topologies into lists.
 * GetCommonTopologies and GetSystemTopologies each build a new list on every call;
 * GetAllTopologies joins them with the common ones first, and GetTopologiesForTemplates filters
 * that union. IsSystemTopology checks membership in the system list, and SupportsTopology limits
 * two system topologies to HighSide. The label switch throws for any value without a case, so a
 * new Topology member needs a label here and, to appear in any list, an entry in one of the two
 * builders.
 */
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods {
    public static class TopologyExtensions {

        #region Methods
        /// <summary>
        /// Not every label is the member name with spaces added: ThreePhaseBridge gives "3-Phase
        /// Bridge" and SyncHBridgeVoltage gives "Sync H-Bridge Voltage".
        /// </summary>
        public static string GetTopologyAsDisplayName(this Topology topologyType) {
            switch (topologyType) {
                // None gets an empty label instead of an exception, yet it appears in none of the
                // lists below.
                case Topology.None: {
                        return "";
                    }
                case Topology.HighSide: {
                        return "High Side";
                    }
                case Topology.LowSide: {
                        return "Low Side";
                    }
                case Topology.HalfBridge: {
                        return "Half Bridge";
                    }
                case Topology.FullBridge: {
                        return "Full Bridge";
                    }
                case Topology.ThreePhaseBridge: {
                        return "3-Phase Bridge";
                    }
                case Topology.AsyncBoostCurrent: {
                        return "Async Boost To Ground Current";
                    }
                case Topology.AsyncBoostVoltage: {
                        return "Async Boost To Ground Voltage";
                    }
                case Topology.SyncBoostCurrent: {
                        return "Sync Boost To Ground Current";
                    }
                case Topology.SyncBoostVoltage: {
                        return "Sync Boost To Ground Voltage";
                    }
                case Topology.SyncBuckVoltage: {
                        return "Sync Buck Voltage";
                    }
                case Topology.SyncSepicVoltage: {
                        return "Sync Sepic Voltage";
                    }
                case Topology.SyncHBridgeVoltage: {
                        return "Sync H-Bridge Voltage";
                    }
                case Topology.AsyncBuckVoltage: {
                        return "Async Buck Voltage";
                    }
                case Topology.AsyncSepicVoltage: {
                        return "Async Sepic Voltage";
                    }
                case Topology.SyncBuckCurrent: {
                        return "Sync Buck Current";
                    }
                case Topology.SyncBoostBatterieCurrent: {
                        return "Sync Boost Battery Current";
                    }
                case Topology.SyncSepicCurrent: {
                        return "Sync Sepic Current";
                    }
                case Topology.SyncFlybackCurrent: {
                        return "Sync Flyback Current";
                    }
                case Topology.SyncHBridgeCurrent: {
                        return "Sync H-Bridge Current";
                    }
                case Topology.AsyncBuckCurrent: {
                        return "Async Buck Current";
                    }
                case Topology.AsyncBoostBatterieCurrent: {
                        return "Async Boost Battery Current";
                    }
                case Topology.AsyncSepicCurrent: {
                        return "Async Sepic Current";
                    }
                case Topology.AsyncFlybackCurrent: {
                        return "Async Flyback Current";
                    }
                case Topology.Auxiliary: {
                        return "Auxiliary";
                    }
                case Topology.CommunicationAndPeripherals: {
                        return "Communication and Peripherals";
                    }
                case Topology.AsyncBatterieBuckCurrent: {
                        return "Async Battery Buck Current";
                    }
                case Topology.LcsHighSide: {
                        return "LCS High Side";
                    }
                case Topology.LcsLowSide: {
                        return "LCS Low Side";
                    }
                case Topology.VoltageRegulator: {
                        return "Voltage Regulator";
                    }
                case Topology.VoltageRegulatorExternalTransistor: {
                        return "Voltage Regulator with external Transistor";
                    }
                case Topology.LcsExternalTransistor: {
                        return "LCS with external Transistor";
                    }
                case Topology.LcsHighSidePowerOffloading: {
                        return "LCS High Side with power offloading";
                    }
                case Topology.GateDriverHighSide: {
                    return "Gate Driver High Side";
                }
                // The two Cfg system topologies keep the Cfg prefix in their labels.
                case Topology.CfgGateDriverDoubleHighSide: {
                        return "Cfg Gate Driver Double High Side";
                    }
                case Topology.GateDriverBackToBackCommonSource: {
                        return "Gate Driver Back to Back Common Source";
                    }
                case Topology.CfgGateDriverBackToBackCommonDrain: {
                        return "Cfg Gate Driver Back to Back Common Drain";
                    }
                case Topology.CascadedBridge: {
                        return "Cascaded Bridge";
                    }
                // Any value without a case, including an integer cast to Topology that matches no
                // member, throws ArgumentOutOfRangeException carrying that value.
                default: {
                        throw new ArgumentOutOfRangeException(nameof(topologyType), topologyType, null);
                    }
            }
        }

        /// <summary>
        /// Derives the template choices from GetAllTopologies, so a topology added to either
        /// builder shows up here unless it is excluded below.
        /// </summary>
        public static List<Topology> GetTopologiesForTemplates() {
            var availableTopologies = GetAllTopologies();

            // Drops HighSide, LowSide, Auxiliary and CommunicationAndPeripherals but keeps all
            // four system topologies, giving 37 minus 4, which is 33 entries in union order.
            return availableTopologies.Where(x => x != Topology.HighSide
                                       && x != Topology.LowSide
                                       && x != Topology.Auxiliary
                                       && x != Topology.CommunicationAndPeripherals).ToList();
        }

        /// <summary>
        /// Builds a new list on each call, so changing the returned list does not affect later
        /// calls.
        /// </summary>
        public static IList<Topology> GetAllTopologies() {
            // Common entries come first, 33 of them, followed by the 4 system ones, for 37 in
            // total; this order is what GetTopologiesForTemplates preserves.
            var result = GetCommonTopologies().ToList();
            result.AddRange(GetSystemTopologies());
            return result;
        }

        /// <summary>
        /// The four topologies that IsSystemTopology reports as system topologies; SupportsTopology
        /// constrains two of them.
        /// </summary>
        public static IList<Topology> GetSystemTopologies() {
            return new List<Topology>() {
                Topology.FullBridge,
                Topology.CascadedBridge,
                Topology.CfgGateDriverDoubleHighSide,
                Topology.CfgGateDriverBackToBackCommonDrain
            };
        }

        /// <summary>
        /// Every topology except None that has a label in the switch and is not a system topology;
        /// callers see them in this order.
        /// </summary>
        public static IList<Topology> GetCommonTopologies() {
            return new List<Topology>() {
                Topology.HighSide,
                Topology.LowSide,
                Topology.HalfBridge,
                Topology.ThreePhaseBridge,
                Topology.AsyncBoostVoltage,
                Topology.AsyncBoostCurrent,
                Topology.SyncBoostVoltage,
                Topology.SyncBoostCurrent,
                Topology.CommunicationAndPeripherals,
                Topology.Auxiliary,
                Topology.AsyncBuckVoltage,
                Topology.AsyncBuckCurrent,
                Topology.SyncBuckVoltage,
                Topology.SyncBuckCurrent,
                Topology.AsyncSepicVoltage,
                Topology.AsyncSepicCurrent,
                Topology.SyncSepicVoltage,
                Topology.SyncSepicCurrent,
                Topology.AsyncBatterieBuckCurrent,
                Topology.AsyncFlybackCurrent,
                Topology.SyncFlybackCurrent,
                Topology.AsyncBoostBatterieCurrent,
                Topology.SyncBoostBatterieCurrent,
                Topology.SyncHBridgeVoltage,
                Topology.SyncHBridgeCurrent,
                Topology.LcsHighSide,
                Topology.LcsLowSide,
                Topology.VoltageRegulator,
                Topology.LcsExternalTransistor,
                Topology.LcsHighSidePowerOffloading,
                Topology.VoltageRegulatorExternalTransistor,
                Topology.GateDriverHighSide,
                Topology.GateDriverBackToBackCommonSource,
            };
        }

        /// <summary>
        /// Searches a newly built four-item list on each call; for example FullBridge gives true
        /// and HalfBridge gives false.
        /// </summary>
        public static bool IsSystemTopology(Topology topology) {
            return GetSystemTopologies().Contains(topology);
        }

        /// <summary>
        /// Extension on the system topology: CfgGateDriverBackToBackCommonDrain and
        /// CfgGateDriverDoubleHighSide accept only HighSide, and any other receiver, system or not,
        /// accepts every topology.
        /// </summary>
        public static bool SupportsTopology(this Topology systemTopology, Topology topology) {
            switch (systemTopology) {
                case Topology.CfgGateDriverBackToBackCommonDrain: return topology == Topology.HighSide;
                case Topology.CfgGateDriverDoubleHighSide: return topology == Topology.HighSide;
            }

            // Reached for every other receiver; for example FullBridge.SupportsTopology(LowSide)
            // is true, whereas CfgGateDriverDoubleHighSide.SupportsTopology(LowSide) returned
            // false above.
            return true;
        }

        #endregion Methods

    }
}
