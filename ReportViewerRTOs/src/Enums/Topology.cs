/*
 * Topologies a product can have. The data contract identifies each member by name, and each
 * member's implicit number follows declaration order. The members marked Obsolete stay in place,
 * because removing them would renumber every member after them.
 */
using System;
using System.Runtime.Serialization;

namespace ReportViewerRTOs.Enums 
{
    /// <summary>
    /// the topologies a product can have
    /// </summary>
    [DataContract(Name = "Topology")]
    public enum Topology
    {
        /// <summary>
        /// None is 0 and the default for an unset Topology.
        /// </summary>
        [EnumMember]  None,
        [EnumMember]  Auxiliary,
        [EnumMember]  CommunicationAndPeripherals,
        /// <summary>
        /// HighSide is 3 and LowSide is 4.
        /// </summary>
        [EnumMember]  HighSide,
        [EnumMember]  LowSide,
        [EnumMember]  HalfBridge,
        [EnumMember]  FullBridge,
        [EnumMember]  ThreePhaseBridge,
        /// <summary>
        /// The converter members below come in Sync and Async variants, mostly paired as Voltage
        /// and Current.
        /// </summary>
        [EnumMember]  AsyncBoostCurrent,
        [EnumMember]  AsyncBoostVoltage,
        [EnumMember]  SyncBoostCurrent,
        [EnumMember]  SyncBoostVoltage,
        [EnumMember]  SyncBuckVoltage,
        [EnumMember]  SyncBuckCurrent,
        [EnumMember]  AsyncBuckVoltage,
        [EnumMember]  AsyncBuckCurrent,
        [EnumMember]  AsyncSepicVoltage,
        [EnumMember]  AsyncSepicCurrent,
        [EnumMember]  SyncSepicVoltage,
        [EnumMember]  SyncSepicCurrent,
        /// <summary>
        /// Batterie is spelled as it stands in several names. The data contract uses these names,
        /// so renaming one changes what is written.
        /// </summary>
        [EnumMember]  AsyncBatterieBuckCurrent,
        [EnumMember]  AsyncFlybackCurrent,
        [EnumMember]  SyncFlybackCurrent,
        [EnumMember]  AsyncBoostBatterieCurrent,
        [EnumMember]  SyncBoostBatterieCurrent,
        [EnumMember]  SyncHBridgeVoltage,
        [EnumMember]  SyncHBridgeCurrent,
        /// <summary>
        /// The Lcs members run from 27 to 30.
        /// </summary>
        [EnumMember]  LcsHighSide,
        [EnumMember]  LcsLowSide,
        [EnumMember]  LcsExternalTransistor,
        [EnumMember]  LcsHighSidePowerOffloading,
        [EnumMember]  VoltageRegulator,
        [EnumMember]  VoltageRegulatorExternalTransistor,
        /// <summary>
        /// GateDriverHighSide is 33 and CfgGateDriverBackToBackCommonDrain is 36.
        /// </summary>
        [EnumMember]  GateDriverHighSide,
        [EnumMember]  CfgGateDriverDoubleHighSide,
        [EnumMember]  GateDriverBackToBackCommonSource,
        [EnumMember]  CfgGateDriverBackToBackCommonDrain,
        /// <summary>
        /// CascadedBridge is 37, the last member before the obsolete block.
        /// </summary>
        [EnumMember]  CascadedBridge,

        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  AsyncFlybackVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  SyncFlybackVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  AsyncBoostBatterieVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  SyncBoostBatterieVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  AsyncHBridgeVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  AsyncHBridgeCurrent,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  ExternalDriver,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  AsyncZetaVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  AsyncZetaCurrent,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  SyncZetaVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  SyncZetaCurrent,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  AsyncCukVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  AsyncCukCurrent,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  SyncCukVoltage,
        /// <summary>toBeRemoved EA-917</summary>
        [EnumMember]  [Obsolete("to be removed. EA-917")]  SyncCukCurrent,
        /// <summary>
        /// SyncDownBoostVoltage is 53, because the fifteen obsolete members before it hold 38
        /// through 52.
        /// </summary>
        [EnumMember]  SyncDownBoostVoltage,
        /// <summary>
        /// CDC1 to CDC6 take the values 54 to 59.
        /// </summary>
        [EnumMember]  CDC1,
        [EnumMember]  CDC2,
        [EnumMember]  CDC3,
        [EnumMember]  CDC4,
        [EnumMember]  CDC5,
        [EnumMember]  CDC6,
        /// <summary>
        /// CDVirtual, CCVirtual and CVVirtual are 60, 61 and 62.
        /// </summary>
        [EnumMember]  CDVirtual,
        [EnumMember]  CCVirtual,
        [EnumMember]  CVVirtual,
        /// <summary>
        /// CCC is 63, the highest value. Members added after it leave every existing number
        /// unchanged.
        /// </summary>
        [EnumMember]  CCC


    }
}
