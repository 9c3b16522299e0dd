/*
 * Expands a channel topology into the switch slots that have both a product and a channel
 * assigned, plus a count helper built on that list. GetSubProducts reads the Topology value, casts
 * the object to the matching concrete DTO, and offers each slot T1..Tn in ascending order to
 * AddSubProductIfChosen. That helper appends a ProductChannelInformationDTO tagged with the slot's
 * SubProductType only when the slot is filled. Each call builds a new list, so the caller owns it
 * and may change it without affecting later calls.
 */
using System.Collections.Generic;
using DALRITRO.BRIRARA.EasyAPE.Common.Enums;
using DALRITRO.BRIRARA.EasyAPE.Common.Structs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs.Topologies;

namespace Report_Viewer.Calculation.ExtensionMethods
{
    public static class TopologySubProductExtension
    {
        /// <summary>
        /// Returns how many slots pass the chosen test. For example, a FullBridge with T1 and T3
        /// filled and T2 and T4 left at channel 0 gives 2. A null topology throws as soon as
        /// GetSubProducts reads its Topology.
        /// </summary>
        public static int GetSubProductsCount(this TopologyDTO topologyDTO)
        {
            var subProducts = topologyDTO.GetSubProducts();
            // Nothing is cached between calls, so each count rebuilds the whole list.
            return subProducts.Count;
        }

        /// <summary>
        /// Entries follow slot order T1, T2 and so on. Unfilled slots are skipped rather than left
        /// as gaps, so a list index need not equal the slot number; the SubProductType on each
        /// entry identifies its slot.
        /// </summary>
        public static IList<ProductChannelInformationDTO> GetSubProducts(
            this TopologyDTO channelTopology)
        {
            // Created before the switch so every slot case fills the same list and the slotless
            // cases can return it unchanged.
            var subProducts = new List<ProductChannelInformationDTO>();

            // Each case relies on the Topology value agreeing with the object's runtime type. If
            // they disagree, the as cast yields null and the first slot access throws
            // NullReferenceException instead of returning an empty list.
            switch (channelTopology.Topology)
            {
                // Two slots. For example, T1 filled on channel 3 and T2 at channel 0 gives one
                // entry: T1 on channel 3.
                case Topology.HalfBridge:
                    var halfBridgeTop = channelTopology as HalfBridgeTopologyDTO;
                    // T1 is offered before T2, so when both are filled T1 sits at index 0 and T2
                    // at index 1.
                    AddSubProductIfChosen(halfBridgeTop.T1, halfBridgeTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(halfBridgeTop.T2, halfBridgeTop.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                // Four slots, each checked on its own, so any subset from none to all four may be
                // returned.
                case Topology.FullBridge:
                    var fullBridgeTop = channelTopology as FullBridgeTopologyDTO;
                    AddSubProductIfChosen(fullBridgeTop.T1, fullBridgeTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(fullBridgeTop.T2, fullBridgeTop.T2ChannelNumber, subProducts, SubProductType.T2);
                    AddSubProductIfChosen(fullBridgeTop.T3, fullBridgeTop.T3ChannelNumber, subProducts, SubProductType.T3);
                    AddSubProductIfChosen(fullBridgeTop.T4, fullBridgeTop.T4ChannelNumber, subProducts, SubProductType.T4);

                    return subProducts;
                // The largest case: six slots, so a fully assigned three-phase bridge yields six
                // entries, with T1 first and T6 last.
                case Topology.ThreePhaseBridge:
                    var threePhaseBridgeTop = channelTopology as ThreePhaseBridgeTopologyDTO;
                    AddSubProductIfChosen(threePhaseBridgeTop.T1, threePhaseBridgeTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(threePhaseBridgeTop.T2, threePhaseBridgeTop.T2ChannelNumber, subProducts, SubProductType.T2);
                    AddSubProductIfChosen(threePhaseBridgeTop.T3, threePhaseBridgeTop.T3ChannelNumber, subProducts, SubProductType.T3);
                    AddSubProductIfChosen(threePhaseBridgeTop.T4, threePhaseBridgeTop.T4ChannelNumber, subProducts, SubProductType.T4);
                    AddSubProductIfChosen(threePhaseBridgeTop.T5, threePhaseBridgeTop.T5ChannelNumber, subProducts, SubProductType.T5);
                    AddSubProductIfChosen(threePhaseBridgeTop.T6, threePhaseBridgeTop.T6ChannelNumber, subProducts, SubProductType.T6);

                    return subProducts;
                // Single-switch topologies like this one offer only T1, so the result holds zero
                // or one entry.
                case Topology.AsyncBoostCurrent:
                    var boostSingleTop = channelTopology as AsyncBoostCurrentTopologyDTO;
                    AddSubProductIfChosen(boostSingleTop.T1, boostSingleTop.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.AsyncBoostVoltage:
                    var boostSingleVolt = channelTopology as AsyncBoostVoltageTopologyDTO;
                    AddSubProductIfChosen(boostSingleVolt.T1, boostSingleVolt.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                // The Sync forms add T2 next to T1, giving up to two entries; voltage and current
                // variants read the same slots.
                case Topology.SyncBoostCurrent:
                    var boostCurrentTop = channelTopology as SyncBoostCurrentTopologyDTO;
                    AddSubProductIfChosen(boostCurrentTop.T1, boostCurrentTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(boostCurrentTop.T2, boostCurrentTop.T2ChannelNumber, subProducts, SubProductType.T2);


                    return subProducts;
                case Topology.SyncBoostVoltage:
                    var boostVoltageTop = channelTopology as SyncBoostVoltageTopologyDTO;
                    AddSubProductIfChosen(boostVoltageTop.T1, boostVoltageTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(boostVoltageTop.T2, boostVoltageTop.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                case Topology.SyncBuckVoltage:
                    var buckTop = channelTopology as SyncBuckVoltageTopologyDTO;
                    AddSubProductIfChosen(buckTop.T1, buckTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(buckTop.T2, buckTop.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                case Topology.SyncBuckCurrent:
                    var buckCurrentTop = channelTopology as SyncBuckCurrentTopologyDTO;
                    AddSubProductIfChosen(buckCurrentTop.T1, buckCurrentTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(buckCurrentTop.T2, buckCurrentTop.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                case Topology.AsyncBuckVoltage:
                    var buckSingleVoltageTop = channelTopology as AsyncBuckVoltageTopologyDTO;
                    AddSubProductIfChosen(buckSingleVoltageTop.T1, buckSingleVoltageTop.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.AsyncBuckCurrent:
                    var buckSingleCurrentTop = channelTopology as AsyncBuckCurrentTopologyDTO;
                    AddSubProductIfChosen(buckSingleCurrentTop.T1, buckSingleCurrentTop.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.AsyncSepicVoltage:
                    var sepicSingleVoltageTop = channelTopology as AsyncSepicVoltageTopologyDTO;
                    AddSubProductIfChosen(sepicSingleVoltageTop.T1, sepicSingleVoltageTop.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.AsyncSepicCurrent:
                    var sepicSingleCurrentTop = channelTopology as AsyncSepicCurrentTopologyDTO;
                    AddSubProductIfChosen(sepicSingleCurrentTop.T1, sepicSingleCurrentTop.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.SyncSepicVoltage:
                    var sepicVoltageTop = channelTopology as SyncSepicVoltageTopologyDTO;
                    AddSubProductIfChosen(sepicVoltageTop.T1, sepicVoltageTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(sepicVoltageTop.T2, sepicVoltageTop.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                case Topology.SyncSepicCurrent:
                    var sepicCurrentTop = channelTopology as SyncSepicCurrentTopologyDTO;
                    AddSubProductIfChosen(sepicCurrentTop.T1, sepicCurrentTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(sepicCurrentTop.T2, sepicCurrentTop.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                // The battery and flyback cases follow the same split: Async forms offer T1 only,
                // Sync forms T1 and T2.
                case Topology.AsyncBatterieBuckCurrent:
                    var batterieBuckCurrentTop = channelTopology as AsyncBatterieBuckCurrentTopologyDTO;
                    AddSubProductIfChosen(batterieBuckCurrentTop.T1, batterieBuckCurrentTop.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.AsyncFlybackCurrent:
                    var flybackSingleTop = channelTopology as AsyncFlybackCurrentTopologyDTO;
                    AddSubProductIfChosen(flybackSingleTop.T1, flybackSingleTop.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.SyncFlybackCurrent:
                    var flybackDoubleTop = channelTopology as SyncFlybackCurrentTopologyDTO;
                    AddSubProductIfChosen(flybackDoubleTop.T1, flybackDoubleTop.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(flybackDoubleTop.T2, flybackDoubleTop.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                case Topology.AsyncBoostBatterieCurrent:
                    var boostBatterieSingle = channelTopology as AsyncBoostBatterieCurrentTopologyDTO;
                    AddSubProductIfChosen(boostBatterieSingle.T1, boostBatterieSingle.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.SyncBoostBatterieCurrent:
                    var boostBatterieDouble = channelTopology as SyncBoostBatterieCurrentTopologyDTO;
                    AddSubProductIfChosen(boostBatterieDouble.T1, boostBatterieDouble.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(boostBatterieDouble.T2, boostBatterieDouble.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                // Both H-bridge variants check four slots, the same as FullBridge.
                case Topology.SyncHBridgeVoltage:
                    var HBridgeVoltage = channelTopology as SyncHBridgeVoltageTopologyDTO;
                    AddSubProductIfChosen(HBridgeVoltage.T1, HBridgeVoltage.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(HBridgeVoltage.T2, HBridgeVoltage.T2ChannelNumber, subProducts, SubProductType.T2);
                    AddSubProductIfChosen(HBridgeVoltage.T3, HBridgeVoltage.T3ChannelNumber, subProducts, SubProductType.T3);
                    AddSubProductIfChosen(HBridgeVoltage.T4, HBridgeVoltage.T4ChannelNumber, subProducts, SubProductType.T4);

                    return subProducts;
                case Topology.SyncHBridgeCurrent:
                    var HBridgeCurrent = channelTopology as SyncHBridgeCurrentTopologyDTO;
                    AddSubProductIfChosen(HBridgeCurrent.T1, HBridgeCurrent.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(HBridgeCurrent.T2, HBridgeCurrent.T2ChannelNumber, subProducts, SubProductType.T2);
                    AddSubProductIfChosen(HBridgeCurrent.T3, HBridgeCurrent.T3ChannelNumber, subProducts, SubProductType.T3);
                    AddSubProductIfChosen(HBridgeCurrent.T4, HBridgeCurrent.T4ChannelNumber, subProducts, SubProductType.T4);

                    return subProducts;
                // Only T1 is offered here, so the result holds at most one entry.
                case Topology.CascadedBridge:
                    var cascadedBridge = channelTopology as CascadedBridgeTopologyDTO;
                    AddSubProductIfChosen(cascadedBridge.T1, cascadedBridge.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                // The gate-driver cases offer T1 and T2, except GateDriverHighSide below, which
                // offers T1 alone.
                case Topology.GateDriverBackToBackCommonSource:
                    var gateDriverBackToBackCommonSource = channelTopology as GateDriverBackToBackCommonSourceTopologyDTO;
                    AddSubProductIfChosen(gateDriverBackToBackCommonSource.T1, gateDriverBackToBackCommonSource.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(gateDriverBackToBackCommonSource.T2, gateDriverBackToBackCommonSource.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                case Topology.GateDriverHighSide:
                    var cfgGateDriverSingle = channelTopology as GateDriverHighSideTopologyDTO;
                    AddSubProductIfChosen(cfgGateDriverSingle.T1, cfgGateDriverSingle.T1ChannelNumber, subProducts, SubProductType.T1);

                    return subProducts;
                case Topology.CfgGateDriverDoubleHighSide:
                    var cfgGateDriverDouble = channelTopology as CfgGateDriverDoubleHighSideTopologyDTO;
                    AddSubProductIfChosen(cfgGateDriverDouble.T1, cfgGateDriverDouble.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(cfgGateDriverDouble.T2, cfgGateDriverDouble.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                case Topology.CfgGateDriverBackToBackCommonDrain:
                    var cfgGateDriverBackToBackCommonDrain = channelTopology as CfgGateDriverBackToBackCommonDrainTopologyDTO;
                    AddSubProductIfChosen(cfgGateDriverBackToBackCommonDrain.T1, cfgGateDriverBackToBackCommonDrain.T1ChannelNumber, subProducts, SubProductType.T1);
                    AddSubProductIfChosen(cfgGateDriverBackToBackCommonDrain.T2, cfgGateDriverBackToBackCommonDrain.T2ChannelNumber, subProducts, SubProductType.T2);

                    return subProducts;
                // These topologies read no slot fields and do no cast. They return the still-empty
                // list, so a type mismatch cannot throw for them.
                case Topology.CDC3:
                case Topology.CDVirtual:
                case Topology.CCVirtual:
                case Topology.CVVirtual:
                case Topology.CDC1:
                case Topology.CDC2:
                case Topology.CCC:
                case Topology.CDC4:
                case Topology.CDC5:
                case Topology.CDC6:
                    return subProducts;
                // Any other Topology value also yields an empty list, as a separate new instance.
                // An unknown topology therefore counts as zero sub-products rather than failing.
                default:
                    return new List<ProductChannelInformationDTO>();
            }
        }

        /// <summary>
        /// Appends at most one entry to the caller's list in place and returns nothing, so the
        /// order of the calls fixes the order of the entries.
        /// </summary>
        private static void AddSubProductIfChosen(
            ProductInfo productInfo,
            int channelNumber,
            List<ProductChannelInformationDTO> subProducts,
            SubProductType subProductType)
        {
            // Both conditions must hold: a non-empty product and a non-zero channel. Only 0 is
            // rejected, so a negative channel number still counts as chosen. A slot on channel 2
            // with an empty product is skipped.
            var chosen = productInfo.IsEmpty == false
                         && channelNumber != 0;

            if (chosen == false)
            {
                return;
            }

            // The entry keeps the product, the channel number and the slot tag together, so later
            // code can tell which switch position each entry came from.
            subProducts.Add(
                new ProductChannelInformationDTO(
                    productInfo,
                    channelNumber,
                    subProductType
                )
            );
        }
    }
}
