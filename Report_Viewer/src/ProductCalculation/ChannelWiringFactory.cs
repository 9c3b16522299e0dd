/*
 * Converts a CalcProductDTO into a ChannelWiring in two passes. The first pass adds a
 * ChannelDefinition copied from each DTO entry. The second pass links each secondary channel to
 * its parallel primary and sets the product's parallel product count. Adding every channel first
 * means each primary already exists in the wiring when links are made.
 */
using System;
using Report_Viewer.Calculation.ProductCalculation.Results.Models;
using DALRITRO.BRIRARA.EasyAPE.QueryServices.DTOs;

namespace Report_Viewer.Calculation.ProductCalculation
{
    class ChannelWiringFactory
    {
        public ChannelWiring Build(CalcProductDTO calcProduct)
        {
            // The label passed in holds the product id, for example "from CalcProductId 42".
            ChannelWiring channelWiring = new ChannelWiring($"from CalcProductId {calcProduct.Id}");

            RebuildChannelDefinitions(channelWiring, calcProduct);

            // Any exception while linking is caught and ignored, so Build still returns the wiring
            // with all its definitions and any links set before the failure.
            try
            {
                RebuildParallelWiring(channelWiring, calcProduct);
            }
            catch (Exception)
            {
            }

            return channelWiring;
        }

        private static void RebuildChannelDefinitions(ChannelWiring channelWiring, CalcProductDTO calcProduct)
        {
            foreach (ChannelDefinitionDTO channelDefinition in calcProduct.ChannelWiringChannelDefinitions)
            {
                ChannelDefinition archiveChannelDefinition = new ChannelDefinition
                {
                    ChannelName           = channelDefinition.ChannelName,
                    AssignedTopology      = channelDefinition.Topology,
                    ChannelNumber         = channelDefinition.ChannelNumber,
                    ChannelTypeParameter  = channelDefinition.ChannelTypeParameter,
                    ChannelWiringType     = channelDefinition.ChannelWiringType,
                    IsActive              = channelDefinition.IsActive,
                    AssignedLoadDefinition = channelDefinition.LoadDefinition,
                    Remark = channelDefinition.Remark
                };

                channelWiring.AddChannelDefinition(archiveChannelDefinition);
            }
        }

        private static void RebuildParallelWiring(ChannelWiring channelWiring, CalcProductDTO calcProduct)
        {
            foreach (ChannelDefinitionDTO channelDefinition in calcProduct.ChannelWiringChannelDefinitions)
            {
                // Only channels that name a primary are linked; a primary channel itself has a
                // null ParallelPrimaryChannelNumber.
                if (channelDefinition.ParallelPrimaryChannelNumber != null)
                {
                    channelWiring.CanSetParallel(channelDefinition.ParallelPrimaryChannelNumber.Value,
                                                 channelDefinition.ChannelNumber);
                    channelWiring
                        .SetParallel(channelDefinition.ParallelPrimaryChannelNumber.Value,
                                     channelDefinition.ChannelNumber);
                }
            }

            // Runs only if every link above was made, because an exception in the loop skips it.
            channelWiring.SetParallelProducts(calcProduct.ChannelWiringParallelProducts);
        }
    }
}
