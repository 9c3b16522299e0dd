/*
 * Lists the topology values exchanged through data contracts. Because the enum has DataContract,
 * only members marked EnumMember take part. With no Value given, each member is written and read
 * by its member name, so renaming a member breaks stored or sent data, while the declared order
 * does not affect that contract. The members' numeric values still follow the declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace DALRITRO.BRIRARA.EasyAPE.Common.Enums {
    /// <summary>
    /// The contract name is fixed here, so renaming the CLR enum does not change the data contract
    /// name.
    /// </summary>
    [DataContract(Name = "Topology")]
    public enum Topology {
        /// <summary>
        /// None is 0, the default value of an uninitialised Topology field.
        /// </summary>
        [EnumMember] None,
        /// <summary>
        /// With no explicit values, each member is one more than the one before it, so None is 0,
        /// Auxiliary 1 and CommunicationAndPeripherals 2. Inserting a member shifts the number of
        /// every later one.
        /// </summary>
        [EnumMember] Auxiliary,
        [EnumMember] CommunicationAndPeripherals,
        [EnumMember] HighSide,
        [EnumMember] LowSide,
        /// <summary>
        /// HalfBridge and FullBridge share names with ChannelWiringType members but not their
        /// numbers (5 and 6 here, 2 and 3 there), so a cast between the two enums does not keep the
        /// meaning.
        /// </summary>
        [EnumMember] HalfBridge,
        [EnumMember] FullBridge,
        [EnumMember] ThreePhaseBridge,
        [EnumMember] AsyncBoostCurrent,
        [EnumMember] AsyncBoostVoltage,
        [EnumMember] SyncBoostCurrent,
        [EnumMember] SyncBoostVoltage,
        [EnumMember] SyncBuckVoltage,
        [EnumMember] SyncBuckCurrent,
        [EnumMember] AsyncBuckVoltage,
        [EnumMember] AsyncBuckCurrent,
        [EnumMember] AsyncSepicVoltage,
        [EnumMember] AsyncSepicCurrent,
        [EnumMember] SyncSepicVoltage,
        [EnumMember] SyncSepicCurrent,
        [EnumMember] AsyncBatterieBuckCurrent, // nur ein buck
        [EnumMember] AsyncFlybackCurrent, //Aux
        [EnumMember] SyncFlybackCurrent,
        [EnumMember] AsyncBoostBatterieCurrent,
        [EnumMember] SyncBoostBatterieCurrent,
        [EnumMember] SyncHBridgeVoltage,
        [EnumMember] SyncHBridgeCurrent,
        // OD topology only
        [EnumMember] LcsHighSide,
        [EnumMember] LcsLowSide,
        [EnumMember] LcsExternalTransistor,
        [EnumMember] LcsHighSidePowerOffloading,
        [EnumMember] VoltageRegulator,
        [EnumMember] VoltageRegulatorExternalTransistor,
        [EnumMember] GateDriverHighSide,
        [EnumMember] CfgGateDriverDoubleHighSide,
        // for CGD1
        [EnumMember] GateDriverBackToBackCommonSource,
        [EnumMember] CfgGateDriverBackToBackCommonDrain,
        // for CGD2
        [EnumMember] CascadedBridge,

        #region Obsolete
        #region obsolete EA1.0
        
        /// <summary>
        /// Obsolete members keep EnumMember so stored data using these names can still be read.
        /// Removing them breaks reading that data.
        /// </summary>
        [EnumMember, Obsolete("to be removed. EA-917")] AsyncFlybackVoltage,
        /// <summary>
        /// Obsolete only raises compile-time warnings where code uses these members. They still
        /// hold their places in the numeric sequence.
        /// </summary>
        [EnumMember, Obsolete("to be removed. EA-917")] SyncFlybackVoltage,
        [EnumMember, Obsolete("to be removed. EA-917")] AsyncBoostBatterieVoltage,
        [EnumMember, Obsolete("to be removed. EA-917")] SyncBoostBatterieVoltage,
        [EnumMember, Obsolete("to be removed. EA-917")] AsyncHBridgeVoltage,
        [EnumMember, Obsolete("to be removed. EA-917")] AsyncHBridgeCurrent,


        [EnumMember, Obsolete("to be removed. EA-917")] ExternalDriver,

        [EnumMember, Obsolete("to be removed. EA-917")] AsyncZetaVoltage,
        [EnumMember, Obsolete("to be removed. EA-917")] AsyncZetaCurrent,
        [EnumMember, Obsolete("to be removed. EA-917")] SyncZetaVoltage,
        [EnumMember, Obsolete("to be removed. EA-917")] SyncZetaCurrent,
        [EnumMember, Obsolete("to be removed. EA-917")] AsyncCukVoltage,
        [EnumMember, Obsolete("to be removed. EA-917")] AsyncCukCurrent,
        [EnumMember, Obsolete("to be removed. EA-917")] SyncCukVoltage,
        [EnumMember, Obsolete("to be removed. EA-917")] SyncCukCurrent,
        
        #endregion obsolete EA1.0
        #endregion Obsolete
        /// <summary>
        /// This member is declared after the obsolete block, so its number counts every obsolete
        /// member before it. Deleting those members would change the number of this member and of
        /// all later ones.
        /// </summary>
        [EnumMember] SyncDownBoostVoltage,
        [EnumMember] CDC1,
        [EnumMember] CDC2,
        [EnumMember] CDC3,
        [EnumMember] CDC4,
        [EnumMember] CDC5,
        [EnumMember] CDC6,
        [EnumMember] CDVirtual,
        [EnumMember] CCVirtual,
        [EnumMember] CVVirtual,
        /// <summary>
        /// A member appended after this one leaves every existing number unchanged.
        /// </summary>
        [EnumMember] CCC,
    }
}
